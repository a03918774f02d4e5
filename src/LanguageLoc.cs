/*
 * Fills the Text on the same object with the localized string for locStr, in the language selected
 * on the DialogueUI singleton, and warns when the key or the result is empty.
 */
using UnityEngine;

public class LanguageLoc : MonoBehaviour {
    UnityEngine.UI.Text text;
    [SerializeField]
    string locStr = string.Empty;

	void Start () {

        text = gameObject.GetComponent<UnityEngine.UI.Text>();

        if (locStr != string.Empty && text != null) {
            text.text = DialogueUI.Instance.GetTextFromKey(DialogueUI.Instance._SelectedLanguage.GameLanguage, locStr);
            if (text.text == string.Empty) {
                Debug.LogWarning("LanguageLoc: BLANK KEY ON OBJ " + locStr + " " + gameObject.name);
            }
        } else {
            Debug.LogWarning("LanguageLoc: BLANK KEY ON OBJ " + locStr + " " + gameObject.name);
        }
      
    }

    void OnEnable()
    {
        if (text == null)
        {
            text = gameObject.GetComponent<UnityEngine.UI.Text>();
        }

        if (locStr != string.Empty && text != null)
        {
            // OnEnable runs before Start and only fills a Text that is still empty. Start then
            // sets the string again whatever is shown.
            if (text.text == string.Empty)
            {
                text.text = DialogueUI.Instance.GetTextFromKey(DialogueUI.Instance._SelectedLanguage.GameLanguage, locStr);
            }
        }
    }
}
