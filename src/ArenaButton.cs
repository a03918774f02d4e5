/*
 * Drives one arena entry in the shop with the same four-state pattern as the accessory button. The
 * differences: Active leaves the button disabled with no listeners, and Purchased registers
 * LoadArena ahead of the click sound. The Attach methods have to supply the arena manager and
 * NinjasUI before any click. LoadArena saves through the arena manager and has it refresh the
 * arena buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class ArenaButton : MonoBehaviour
{
    private ArenaSettingManager arenaManager;
    private CoinsManager coinsManager;
    private NinjasUI ninjasUI;

    //Button Info
    [SerializeField]
    Text titleText = null;
    [SerializeField]
    Text costText;

    [SerializeField]
    Image image;

    string keyword;
    ArenaSettingManager.ArenaButtonUIState buttonState;
    ArenaSettingManager.Arena currArena;

    [SerializeField]
    Text levelText;

    //Arena info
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
    GameObject tutorialButton;

    //Button Info


    public string Name
    {
        get { return titleText.text; }
        set { titleText.text = value; }
    }

    public int Cost
    {
        // int.Parse on the label text throws if the text is not a plain integer.
        get { return int.Parse(costText.text); }
        set { costText.text = value.ToString(); }
    }

    public Sprite ArenaImage
    {
        get { return image.sprite; }
        set { image.sprite = value; }
    }

    public string Keyword
    {
        get { return keyword; }
        set { keyword = value; }
    }
    public ArenaSettingManager.ArenaButtonUIState arenaButtonState
    {
        get { return buttonState; }
        set { buttonState = value; }
    }

    public ArenaSettingManager.Arena Arena
    {
        get { return currArena; }
        set { currArena = value; }
    }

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

    public void AttachArenaManager(ArenaSettingManager manager)
    {
        arenaManager = manager;
    }


    public void AttachCoinsManager(CoinsManager manager)
    {
        coinsManager = manager;
    }

    public void AttachNinjasUI(NinjasUI manager)
    {
        ninjasUI = manager;
    }

    /// <summary>
    /// This method is private, so the state methods are the only way to redraw the button.
    /// </summary>
    private void ChangeButtonState()
    {
        Button buttonObj = gameObject.GetComponent<Button>();
        if (buttonState == ArenaSettingManager.ArenaButtonUIState.Locked)
        {
            activeObject.SetActive(false);
            useButton.SetActive(false);
            buyButton.SetActive(false);
            tutorialButton.SetActive(false);
            coinObject.SetActive(false);
            levelText.enabled = true;
            lockedObject.SetActive(true);
            buttonObj.enabled = false;
            buttonObj.onClick.RemoveAllListeners();
        }
        else if (buttonState == ArenaSettingManager.ArenaButtonUIState.Active)
        {
            activeObject.SetActive(true);
            useButton.SetActive(false);
            buyButton.SetActive(false);
            tutorialButton.SetActive(true);
            coinObject.SetActive(false);
            levelText.enabled = false;
            lockedObject.SetActive(false);
            // Unlike Purchased, Active disables the Button and leaves it with no listeners, so
            // clicking the arena in use does nothing.
            buttonObj.enabled = false;
            buttonObj.onClick.RemoveAllListeners();
        }
        else if (buttonState == ArenaSettingManager.ArenaButtonUIState.Purchased)
        {
            activeObject.SetActive(false);
            useButton.SetActive(true);
            buyButton.SetActive(false);
            coinObject.SetActive(false);
            tutorialButton.SetActive(true);
            levelText.enabled = false;
            lockedObject.SetActive(false);
            buttonObj.enabled = true;
            buttonObj.onClick.RemoveAllListeners();
            // Here the load is registered before the sound, so LoadArena runs first on a click.
            buttonObj.onClick.AddListener(delegate { LoadArena(); });
            buttonObj.onClick.AddListener(delegate { ButtonSound(); });
        }
        else if (buttonState == ArenaSettingManager.ArenaButtonUIState.Unpurchased)
        {
            activeObject.SetActive(false);
            useButton.SetActive(false);
            buyButton.SetActive(true);
            tutorialButton.SetActive(false);
            coinObject.SetActive(true);
            levelText.enabled = false;
            lockedObject.SetActive(false);
            buttonObj.enabled = true;
            buttonObj.onClick.RemoveAllListeners();
            buttonObj.onClick.AddListener(delegate { PurchaseArena(); });
            buttonObj.onClick.AddListener(delegate { ButtonSound(); });
        }
    }

    public void LockedState()
    {
        buttonState = ArenaSettingManager.ArenaButtonUIState.Locked;
        // Active is cleared before the redraw; ChangeButtonState does not read it, so the order
        // has no visual effect.
        active = false;
        ChangeButtonState();
    }

    //Active
    public void ActiveState()
    {
        active = true;
        buttonState = ArenaSettingManager.ArenaButtonUIState.Active;
        ChangeButtonState();

    }

    // Select button is pressed -----
    public void LoadArena()
    {
        // Loads the arena in currArena, then saves the arena data, then has the manager refresh
        // the arena buttons.
        arenaManager.LoadArena(currArena);
        arenaManager.SaveArenaData();
        arenaManager.RefreshButtonStates();
    }

    // Purchased
    public void PurchasedState()
    {
        purchased = true;
        active = false;
        buttonState = ArenaSettingManager.ArenaButtonUIState.Purchased;
        ChangeButtonState();
    }

    /// Buy button is pressed -----
    public void PurchaseArena()
    {
        // The buy flow lives in NinjasUI, which gets this button so it can update its state
        // afterwards.
        ninjasUI.BuyArenaItemButton(keyword, Cost, ArenaImage, Name, this);
    }


    //Unpurchased
    public void UnpurchasedState()
    {
        buttonState = ArenaSettingManager.ArenaButtonUIState.Unpurchased;
        active = false;
        active = false;
        ChangeButtonState();
    }
    //Tutorial button is pressed-----------
    public void TutorialButton()
    {
        // Tells NinjasUI that the tutorial for this arena, identified by its displayed name, was
        // requested.
        ninjasUI.tutorialDojoItemButtonPressed(NinjasUI.DojoItemType.Arena, Name);
    }

    public void ButtonSound()
    {
        ninjasUI.GenericSoundButton();
    }
}
