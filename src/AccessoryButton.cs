/*
 * Drives one shop entry for a character accessory. The entry is a Unity button whose child objects
 * and click handlers are rebuilt for one of four UI states: Locked, Active, Purchased or
 * Unpurchased. The owner has to wire in the managers through the Attach methods before any click
 * can happen, because the handlers call into them. Each state method sets buttonState and then
 * calls ChangeButtonState. That method clears the old listeners and adds the ones for the new
 * state: Active unloads, Purchased loads, Unpurchased opens the buy dialog, and Locked disables
 * the button. After a load or unload, the character manager refreshes every accessory button.
 */
using UnityEngine;
using UnityEngine.UI;


public class AccessoryButton : MonoBehaviour
{
    private CharacterManager characterManager;
    private NinjasUI ninjasUI;
    private Character character;
    private CoinsManager coinsManager;

    //Button Info
    [SerializeField]
    Text titleText = null;
    [SerializeField]
    Text costText;

    [SerializeField]
    Image image;

    string keyword;
    CharacterManager.AccessoryButtonUIState buttonState;
    CharacterManager.AcccessoryType currAccType;

    [SerializeField]
    Text levelText;

    //Accessory Info
    bool purchased;
    bool active;

    //UX button Implementation
    [SerializeField]
    GameObject coinObject;

    [SerializeField]
    GameObject lockedObject;

    [SerializeField]
    GameObject activeObject;

    [SerializeField]
    GameObject useButton;

    [SerializeField]
    GameObject buyButton;

    [SerializeField]
    GameObject titleObject;

    [SerializeField]
    GameObject tutorialButton;

    //Button Info
    public string Name
    {
        get { return titleText.text; }
        set { titleText.text = value; }
    }

    /// <summary>
    /// Cost is read back by parsing the cost label, so int.Parse throws if the label holds anything
    /// but an integer, such as "120". Setting it writes the number out as text.
    /// </summary>
    public int Cost
    {
        get { return int.Parse(costText.text); }
        set { costText.text = value.ToString(); }
    }

    public Sprite AccessoryImage
    {
        get { return image.sprite; }
        set { image.sprite = value; }
    }

    public string Keyword
    {
        get { return keyword; }
        set { keyword = value; }
    }
    /// <summary>
    /// Setting this only stores the value; nothing on screen changes until ChangeButtonState runs.
    /// </summary>
    public CharacterManager.AccessoryButtonUIState accessoryButtonState
    {
        get { return buttonState; }
        set { buttonState = value; }
    }

    public CharacterManager.AcccessoryType CharAccType
    {
        get { return currAccType; }
        set { currAccType = value; }
    }

    /// <summary>
    /// Like Cost, Level lives only in the label text and is parsed on every read.
    /// </summary>
    public int Level
    {
        get { return int.Parse(levelText.text); }
        set { levelText.text = value.ToString(); }
    }

    public bool IsPurchased
    {
        get { return purchased; }
        set { purchased = value; }
    }
    public bool IsActive
    {
        get { return active; }
        set { active = value; }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    public void AttachCharacterManager(CharacterManager manager)
    {
        characterManager = manager;
    }


    public void AttachCharacter(Character manager)
    {
        character = manager;
    }

    public void AttachCoinsManager(CoinsManager manager)
    {
        coinsManager = manager;
    }

    public void AttachNinjasUI(NinjasUI manager)
    {
        ninjasUI = manager;
    }


    //change button state
    public void ChangeButtonState()
    {
        // GetComponent expects a Button on this same object. Each branch removes all listeners
        // before adding new ones, so calling this repeatedly never stacks duplicate handlers.
        // ButtonSound is registered first, so the click sound plays before the action.
        Button buttonObj = gameObject.GetComponent<Button>();
        if (buttonState == CharacterManager.AccessoryButtonUIState.Locked)
        {
            activeObject.SetActive(false);
            useButton.SetActive(false);
            buyButton.SetActive(false);
            tutorialButton.SetActive(false);
            coinObject.SetActive(false);
            levelText.enabled = true;
            lockedObject.SetActive(true);
            titleObject.SetActive(true);
            // Locked is the only state that shows levelText, and it disables the Button component
            // so clicks do nothing.
            buttonObj.enabled = false;
            buttonObj.onClick.RemoveAllListeners();

        }
        else if (buttonState == CharacterManager.AccessoryButtonUIState.Active)
        {
            activeObject.SetActive(true);
            useButton.SetActive(false);
            buyButton.SetActive(false);
            tutorialButton.SetActive(true);
            coinObject.SetActive(false);
            levelText.enabled = false;
            lockedObject.SetActive(false);
            titleObject.SetActive(true);
            buttonObj.enabled = true;
            buttonObj.onClick.RemoveAllListeners();
            // In the Active state a click takes the accessory off; in Purchased it puts it on.
            buttonObj.onClick.AddListener(delegate { ButtonSound(); });
            buttonObj.onClick.AddListener(delegate { UnloadAccessory(); });
        }
        else if (buttonState == CharacterManager.AccessoryButtonUIState.Purchased)
        {
            activeObject.SetActive(false);
            useButton.SetActive(true);
            buyButton.SetActive(false);
            coinObject.SetActive(false);
            tutorialButton.SetActive(true);
            levelText.enabled = false;
            lockedObject.SetActive(false);
            titleObject.SetActive(true);
            buttonObj.enabled = true;
            buttonObj.onClick.RemoveAllListeners();
            buttonObj.onClick.AddListener(delegate { ButtonSound(); });
            buttonObj.onClick.AddListener(delegate { LoadAccessory(); });
        }
        else if (buttonState == CharacterManager.AccessoryButtonUIState.Unpurchased)
        {
            activeObject.SetActive(false);
            useButton.SetActive(false);
            buyButton.SetActive(true);
            coinObject.SetActive(true);
            tutorialButton.SetActive(false);
            levelText.enabled = false;
            lockedObject.SetActive(false);
            titleObject.SetActive(true);
            buttonObj.enabled = true;
            buttonObj.onClick.RemoveAllListeners();
            buttonObj.onClick.AddListener(delegate { ButtonSound(); });
            buttonObj.onClick.AddListener(delegate { PurchaseAccessory(); });
        }
    }


    /// Locked
    public void LockedState()
    {
        buttonState = CharacterManager.AccessoryButtonUIState.Locked;
        ChangeButtonState();
        // ChangeButtonState does not read active, so clearing it after the redraw does not affect
        // what is shown.
        active = false;
    }

    //Active
    public void ActiveState()
    {
        active = true;
        buttonState = CharacterManager.AccessoryButtonUIState.Active;
        ChangeButtonState();

    }


    //Load / Select button is clicked ///
    public void LoadAccessory()
    {
        // When CharAccType is None, selecting this entry unloads every accessory instead of
        // loading one. The manager then refreshes all accessory buttons so their states match the
        // character.
        if (CharAccType == CharacterManager.AcccessoryType.None)
        { character.UnloadAllAccessories(); }
        else { character.LoadAccessoryType(CharAccType); }

        characterManager.RefreshAccBtnStates();
    }

    //Accessory Button is pressed and gets unloaded
    public void UnloadAccessory()
    {
        // The button drops to Purchased before the unload, and the RefreshAccBtnStates call that
        // follows may set it again.
        PurchasedState();

        if (CharAccType == CharacterManager.AcccessoryType.None)
        { character.UnloadAllAccessories(); }
        else { character.UnloadAccessoryType(CharAccType); }
        characterManager.RefreshAccBtnStates();
    }

    // Purchased
    public void PurchasedState()
    {
        // PurchasedState also sets purchased to true, so the same method serves both after a buy
        // and after unloading.
        purchased = true;
        active = false;
        buttonState = CharacterManager.AccessoryButtonUIState.Purchased;
        ChangeButtonState();
    }


    /// Buy button is pressed -----
    public void PurchaseAccessory()
    {
        // NinjasUI receives the keyword, the current cost, the image, the name and this button,
        // and can call back into this button's state methods.
        ninjasUI.BuyAccItemButton(keyword, Cost, AccessoryImage, Name, this);
    }

    //Unpurchased
    public void UnpurchasedState()
    {
        buttonState = CharacterManager.AccessoryButtonUIState.Unpurchased;
        active = false;
        ChangeButtonState();
    }
    //Tutorial button is pressed-----------
    public void TutorialButton()
    {
        ninjasUI.tutorialDojoItemButtonPressed(NinjasUI.DojoItemType.Accessory, Name);
    }

    public void ButtonSound()
    {
        ninjasUI.GenericSoundButton();
    }
}
