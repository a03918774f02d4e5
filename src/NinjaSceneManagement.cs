/*
 * Drives the chain of scene loads. On Start it maps the active scene's name to an eScenes value;
 * gameStart then picks a load scene from the language SelectedLanguage reports, or else from the
 * system language, each load scene moves on to its matching fight scene, and each fight scene
 * passes its language to SelectedLanguage. LoadScene accepts only the four load and fight scenes,
 * refuses the one already recorded as current, and records the target before loading. With a
 * LoadingScreen assigned, a coroutine fades to black, shows a progress slider and activates the
 * scene once loading reaches 90 percent; otherwise the scene loads synchronously.
 */
using System.Collections;
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class NinjaSceneManagement : MonoBehaviour
{
    [SerializeField]
    private LoadingScreen loadingScreen;

    [SerializeField]
    private SelectedLanguage selectedLanguage;

    [SerializeField]
    private LanguagePreferredPanel languagePanel;

    // string names of valid scenes
    public static string fightSceneEnglishName = "fightScene";
    public static string loadSceneEnglishName = "loadScene";
    public static string loadSceneFrenchName = "loadScene_French";
    public static string fightSceneFrenchName = "fightScene_French";
    /// <summary>
    /// gameStart has a name for detection but no branch in LoadScene, so this class never loads it.
    /// </summary>
    public static string gameStartSceneName = "gameStart";


    /// <summary>
    /// Set by DetectCurrentScene in Start and overwritten by LoadScene as soon as a transition is
    /// accepted, before the new scene has actually finished loading.
    /// </summary>
    private eScenes currentScene;

    public enum eScenes
    {
        none,
        gameStart,
        loadScene_English,
        loadScene_French,
        fightScene_English,
        fightScene_French
    }

    private Scene activeScene;

    public eScenes CurrentScene
    {
        get { return currentScene; }
    }


    private void Start()
    {
        activeScene = SceneManager.GetActiveScene();

        // An unknown name yields eScenes.none, which matches no branch below, so Start then does
        // nothing more.
        DetectCurrentScene(activeScene.name);

        if(currentScene == eScenes.gameStart)
        {
            // Only English and French are checked; any other value from CheckLanguage falls
            // through to the system language test.
            SelectedLanguage.Language savedLanguage = selectedLanguage.CheckLanguage();
            if(savedLanguage == SelectedLanguage.Language.English)
            {
                LoadScene(eScenes.loadScene_English);
            } else if (savedLanguage == SelectedLanguage.Language.French)
            {
                LoadScene(eScenes.loadScene_French);
            } else
            {
                // we need to dynamically select the language to start with
                if(Application.systemLanguage == SystemLanguage.French)
                {
                    LoadScene(eScenes.loadScene_French);
                } else
                {
                    LoadScene(eScenes.loadScene_English);
                }
                
            }
            
        } else if(currentScene == eScenes.loadScene_English)
        {
            LoadScene(eScenes.fightScene_English);
        } else if(currentScene == eScenes.loadScene_French)
        {
            LoadScene(eScenes.fightScene_French);
        } else if(currentScene == eScenes.fightScene_English)
        {
            // Passes the fight scene's language to SelectedLanguage, whose CheckLanguage is what
            // the gameStart branch above consults.
            selectedLanguage.UpdateLanguage(SelectedLanguage.Language.English);
        } else if(currentScene == eScenes.fightScene_French)
        {
            selectedLanguage.UpdateLanguage(SelectedLanguage.Language.French);
        }
    }

    /// <summary>
    /// Loads the given scene if it is a valid scene transition
    /// </summary>
    /// <param name="sceneToLoad">scene which should be loaded</param>
    public void LoadScene(eScenes sceneToLoad)
    {
        // Stays empty when the request is rejected, and the check after the branches uses that to
        // skip loading.
        string nextSceneName = string.Empty;

        // Each branch rejects a target equal to currentScene: with currentScene
        // fightScene_English, a request for fightScene_English reaches the final else and only
        // logs.
        if (currentScene != eScenes.fightScene_English && sceneToLoad == eScenes.fightScene_English)
        {
            Debug.Log("SceneManagement :: Fight Scene English Loading");
            currentScene = eScenes.fightScene_English;
            nextSceneName = fightSceneEnglishName;
        }
        else if (currentScene != eScenes.fightScene_French && sceneToLoad == eScenes.fightScene_French)
        {
            Debug.Log("SceneManagement :: Fight Scene French Loading");
            currentScene = eScenes.fightScene_French;
            nextSceneName = fightSceneFrenchName;
        }
        else if (currentScene != eScenes.loadScene_English && sceneToLoad == eScenes.loadScene_English)
        {
            Debug.Log("SceneManagement :: Load Scene English Loading");
            currentScene = eScenes.loadScene_English;
            nextSceneName = loadSceneEnglishName;
        }
        else if (currentScene != eScenes.loadScene_French && sceneToLoad == eScenes.loadScene_French)
        {
            Debug.Log("SceneManagement :: Load Scene French Loading");
            currentScene = eScenes.loadScene_French;
            nextSceneName = loadSceneFrenchName;
        }
        else 
        {
            // Requests for gameStart or none always end up here, since no branch accepts them.
            Debug.Log("SceneManagement :: Current scene is " + currentScene.ToString() + " and chosen scene is " + sceneToLoad.ToString() + " - Scene does not exist or scene is already open. This is not a valid scene transition");
        }

        if (nextSceneName != string.Empty)
        {
            // Without a LoadingScreen the load is synchronous, with no fade and no progress bar.
            if (loadingScreen != null)
            {
                StartCoroutine(AsynchronousLoad(nextSceneName));
            }
            else
            {
                SceneManager.LoadScene(nextSceneName);
            }
        }

    }

    /// <summary>
    /// Loads scene asynchronously while displaying a loading screen
    /// </summary>
    /// <param name="levelName">level which should be loaded in asynchronously</param>
    IEnumerator AsynchronousLoad(string levelName)
    {
        // wait one frame before showing the black screen
        yield return null;
        // Showing the black screen and setting FadeIn starts the fade; the wait below polls
        // BlackImage alpha every frame, so the animation must push alpha above 0.95 or the
        // coroutine never continues.
        loadingScreen.BlackScreen.SetActive(true);
        loadingScreen.BlackScreenAnim.SetBool("FadeIn", true);

        // let black image become black first
        yield return new WaitUntil(() => loadingScreen.BlackImage.color.a > 0.95f);

        loadingScreen.BlackScreen.SetActive(false);
        loadingScreen.BlackScreenAnim.SetBool("FadeIn", false);

        loadingScreen.LoadScreen.SetActive(true);
        AsyncOperation ao = SceneManager.LoadSceneAsync(levelName);
        // don't load scene while ao progress is less than .9f
        ao.allowSceneActivation = false;
        // With allowSceneActivation false, Unity holds progress at 0.9, so this loop ends once
        // progress passes 0.89. Dividing by 0.9 rescales to the slider's 0 to 1 range: progress
        // 0.45 shows 0.5, and Clamp01 caps any overshoot.
        while (ao.progress <= 0.89f)
        {
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            loadingScreen.SliderItem.value = progress;
            yield return null;

        }

        ao.allowSceneActivation = true;
        // The loading panel is hidden straight away, without waiting for activation to complete.
        loadingScreen.LoadScreen.SetActive(false);
    }

    /// <summary>
    /// Uses exact, case-sensitive string equality against the static names; a name matching none of
    /// them sets eScenes.none.
    /// </summary>
    public void DetectCurrentScene(string levelName)
    {
        if (levelName == loadSceneEnglishName)
        {
            Debug.Log("SceneManagement :: Load English Scene is active");
            currentScene = eScenes.loadScene_English;
        }
        else if (levelName == loadSceneFrenchName)
        {
            Debug.Log("SceneManagement :: Load French Scene is active");
            currentScene = eScenes.loadScene_French;
        }
        else if(levelName == fightSceneEnglishName)
        {
            Debug.Log("SceneManagement :: Fight English Scene is active");
            currentScene = eScenes.fightScene_English;
        }
        else if(levelName == fightSceneFrenchName)
        {
            Debug.Log("SceneManagement :: Fight French Scene is active");
            currentScene = eScenes.fightScene_French;
        }
        else if(levelName == gameStartSceneName)
        {
            Debug.Log("SceneManagement :: Game Start Scene is active");
            currentScene = eScenes.gameStart;
        }
        else
        {
            Debug.Log("SceneManagement :: Current scene does not exist - " + levelName);
            currentScene = eScenes.none;
        }
    }
}
