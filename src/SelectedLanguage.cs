/*
 * Keeps the game language in a field and in PlayerPrefs under the key "language", stored as
 * "English", "French" or "Unspecified". CheckLanguage reads the saved string, maps it to the enum
 * and writes it back through UpdateLanguage. Any other saved string maps to none.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectedLanguage : MonoBehaviour
{
    public static string languageKey = "language";
    public static string languageEnglish = "English";
    public static string languageFrench = "French";
    public static string languageUnspecified = "Unspecified";

    public enum Language
    {
        none,
        English,
        French
    };

    Text languageBtnText;

    [SerializeField]
    LanguagePreferredPanel languagePanel;

    [SerializeField]
    Language gameLanguage = Language.English;

    public Language GameLanguage { get { return gameLanguage; } }



    void Start()
    {

    }

    public Language CheckLanguage()
    {
        Language language = Language.none;
        // When nothing is saved, the default "Unspecified" matches neither branch. The result is
        // none, and UpdateLanguage stores "Unspecified" again.
        string languageString = PlayerPrefs.GetString(languageKey, languageUnspecified);
        if(languageString == languageEnglish)
        {
            language = Language.English;
        }
        else if(languageString == languageFrench)
        {
            language = Language.French;
        }
       
        UpdateLanguage(language);

        return language;
    }

    public void UpdateLanguage(Language language)
    {
        gameLanguage = language;

        if (gameLanguage == Language.French)
        {
            PlayerPrefs.SetString(languageKey, languageFrench);
        }
        else if(gameLanguage == Language.English)
        {
            PlayerPrefs.SetString(languageKey, languageEnglish);
        }
        else
        {
            // The none case is stored as "Unspecified", so the next CheckLanguage also returns
            // none.
            PlayerPrefs.SetString(languageKey, languageUnspecified);
            Debug.Log("SelectedLanguage :: selected language is " + language);
        }
    }
}
