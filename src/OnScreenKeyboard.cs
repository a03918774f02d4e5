/*
 * Shows, hides and locks the on-screen keyboard panel. keyboardPref, switched by a menu button and
 * shown as on/off text from DialogueUI, decides in OnGameStart whether the panel opens. keyboardOn
 * tracks whether this class has opened the panel, and EnableKeyboard and DisableKeyboard change
 * key interactability only while it is true. OnGameEnd hides the panel.
 */
using Ink.Runtime;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnScreenKeyboard : MonoBehaviour {

    [SerializeField]
    private List<GameObject> keys = new List<GameObject>();
    [SerializeField]
    private GameObject KeyboardLandscape;

    [SerializeField]
    private Text KeyboardPrefText;

    [SerializeField]
    private DialogueUI dialogueUI;

    private bool keyboardOn;
    private bool keyboardPref;

    // Use this for initialization
    void Start () {
        // The preference starts on at each Start, and the panel stays hidden until OnGameStart or
        // the toggle button opens it.
        keyboardPref = true;
        TogglePrefCross();

        if (KeyboardLandscape.activeInHierarchy)
        {
            KeyboardLandscape.SetActive(false);
        }

        keyboardOn = false;
    }


    private void ToggleKeyboard()
    {
        if (keyboardOn)
        {
            keyboardOn = false;
            KeyboardLandscape.SetActive(false);
        } else
        {
            keyboardOn = true;
            KeyboardLandscape.SetActive(true);
        }
    }

    private void TogglePrefCross()
    {
        if (keyboardPref)
        {
            KeyboardPrefText.text = dialogueUI.GetOnText();
        }
        else
        {
            KeyboardPrefText.text = dialogueUI.GetOffText();
        }
    }

    public void KeyboardMenuButton()
    {
        if (keyboardPref)
        {
            keyboardPref = false;
            Debug.Log("OnScreenKeyboard :: keyboard preference button pressed, keyboard preferred");
        }
        else
        {
            keyboardPref = true;
            Debug.Log("OnScreenKeyboard :: keyboard preference button pressed, keyboard not preferred");
        }
        TogglePrefCross();

    }

    public void ToggleKeyboardButton()
    {
        Debug.Log("OnScreenKeyboard :: keyboard toggle button pressed");
        ToggleKeyboard();
    }

    /// <summary>
    /// Reads the panel's hierarchy state rather than keyboardOn, so it also returns false when a
    /// parent object is inactive.
    /// </summary>
    public bool IsKeyboardActive()
    {
        return KeyboardLandscape.activeInHierarchy;
    }

    /// <summary>
    /// Toggles keyboard based on its state
    /// </summary>
    public void OnGameStart()
    {
        if(keyboardPref)
        {
            Debug.Log("OnScreenKeyboard :: keyboard preferred, turning on keyboard");
            keyboardOn = true;
            // Called after keyboardOn is set, because EnableKeyboard does nothing while it is
            // false; this unlocks keys left disabled by DisableKeyboard.
            EnableKeyboard();
            KeyboardLandscape.SetActive(true);
        } else
        {
            Debug.Log("OnScreenKeyboard :: keyboard not preferred, turning off keyboard");
            keyboardOn = false;
            KeyboardLandscape.SetActive(false);
        }

        
    }

    public void OnGameEnd()
    {
        keyboardOn = false;
        KeyboardLandscape.SetActive(false);
    }
    
    public void DisableKeyboard()
    {
        // While the keyboard is off, the keys are left as they are, so keys disabled earlier stay
        // disabled until EnableKeyboard runs with the keyboard on.
        if (keyboardOn)
        {
            for (int i = 0; i < keys.Count; i++)
            {
                Button key = keys[i].GetComponent<Button>();
                key.interactable = false;
            }

        }
    }

    public void EnableKeyboard()
    {
        if (keyboardOn)
        {
            for (int i = 0; i < keys.Count; i++)
            {
                Button key = keys[i].GetComponent<Button>();
                key.interactable = true;
            }
        }
    }

}
