/*
 * Drives one word-list tile with only two states, purchased and unpurchased. The purchased state
 * disables the Button and clears its listeners, so an owned list cannot be bought again. The
 * unpurchased state wires a click that plays the sound and then forwards the keyword, cost, icon,
 * name and tile to NinjasUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordListButton : MonoBehaviour
{
    #region Serialized Fields

    [Header("UI Elements")]
    [SerializeField] private Text titleText;
    [SerializeField] private GameObject coinObject;
    [SerializeField] private Text coinText;
    [SerializeField] private Image icon;
    [SerializeField] private GameObject purchasedObject;
    [SerializeField] private GameObject buy;
    #endregion Serialized Fields

    #region Private Vars
    private NinjasUI ninjasUI;
    private CoinsManager coinsManager;
    private WordListsManager.WordListButtonUIState buttonState;
    private string keyword;
    private bool purchased;
    #endregion Private Vars

    #region Getters & Setters
    public string Name { get { return titleText.text; } set { titleText.text = value; } }
    /// <summary>
    /// Cost is parsed from the coin label, so that text must be an integer string.
    /// </summary>
    public int Cost { get { return int.Parse(coinText.text); } set { coinText.text = value.ToString(); } }
    public Sprite Icon { get { return icon.sprite; } set { icon.sprite = value; } }

    public string Keyword
    {
        get { return keyword; }
        set { keyword = value; }
	}

	public WordListsManager.WordListButtonUIState wlButtonState {get{ return buttonState; } set{ buttonState = value; } }
    public bool IsPurchased { get { return purchased; } set { purchased = value; } }
    #endregion Getters & Setters

    #region Methods
    void Start()
    {
    }

    /// <summary>
    /// Attachs the dojo menu manager.
    /// </summary>
    /// <param name="manager">Manager.</param>
    public void AttachNinjasUI(NinjasUI manager)
    {
        ninjasUI = manager;
    }

    public void AttachCoinsManager(CoinsManager manager)
    {
        coinsManager = manager;
    }

    public void PurchaseWordList()
    {
        // This requires AttachNinjasUI to have been called first.
        ninjasUI.BuyWordListButton (keyword, Cost, Icon, Name,this);
    }

    public void PurchasedState()
    {
        purchased = true;
        buttonState = WordListsManager.WordListButtonUIState.Purchased;
        ChangeButtonState();
    }

    /// <summary>
    /// The purchased flag is not cleared, so IsPurchased can stay true after this call.
    /// </summary>
    public void UnpurchasedState()
    {
        buttonState = WordListsManager.WordListButtonUIState.Unpurchased;
        ChangeButtonState();
    }

    /// <summary>
    /// A state other than these two leaves the UI untouched. The GameObject must carry a Button
    /// component.
    /// </summary>
    private void ChangeButtonState()
    {

        Button thisButton = this.gameObject.GetComponent<Button>();

        if (buttonState == WordListsManager.WordListButtonUIState.Purchased)
        {
            coinObject.SetActive(false);
            buy.SetActive(false);
            purchasedObject.SetActive(true);
            thisButton.enabled = false;
            // Clearing the listeners on purchase means that enabling the Button again later would
            // give it no click action until UnpurchasedState rewires it.
            thisButton.onClick.RemoveAllListeners();
        }
		else if (buttonState == WordListsManager.WordListButtonUIState.Unpurchased)
        {
			coinObject.SetActive(true);
			buy.SetActive(true);
            purchasedObject.SetActive(false);
			thisButton.enabled = true;
			thisButton.onClick.RemoveAllListeners();
            // Unlike the other tile types, the sound listener is added first here, so the sound
            // plays before the purchase request.
            thisButton.onClick.AddListener(()=> { ButtonSound(); });
            thisButton.onClick.AddListener(()=> { PurchaseWordList(); });
        }
    }

    public void TutorialButton()
    {
        // The shown title is passed as the item identifier.
        ninjasUI.tutorialDojoItemButtonPressed(NinjasUI.DojoItemType.WordList, Name);
    }

	public void ButtonSound(){
		ninjasUI.GenericSoundButton ();
	}
    #endregion Methods
}
