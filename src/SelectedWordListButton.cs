using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A purchased word list on the select-word-list panel. Choosing it makes it the round's category,
/// counts the play, and goes on to the round through NinjasUI.
/// </summary>
public class SelectedWordListButton : MonoBehaviour
{
    [SerializeField] private Text nameText;
    [SerializeField] private Image icon;

    private string keyword;
    private WordListsManager wordListsManager;

    public string Name { get { return nameText.text; } set { nameText.text = value; } }
    public string Keyword { get { return keyword; } set { keyword = value; } }
    public Sprite Icon { get { return icon.sprite; } set { icon.sprite = value; } }

    void Awake()
    {
        wordListsManager = GameObject.Find("DojoManagers").GetComponent<WordListsManager>();
        GetComponent<Button>().onClick.AddListener(WordListSelected);
    }

    public void WordListSelected()
    {
        Debug.Log("SelectedWordListButton :: word list " + keyword + " chosen");
        wordListsManager.ChosenCategory = keyword;
        wordListsManager.UpdateTimesUsed(keyword);
        NinjasUI.instance.gameWordListSelectedButtonPressed();
    }
}
