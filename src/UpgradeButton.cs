/*
 * Drives one upgrade tile through four display states: locked, active, purchased and unpurchased.
 * Its UI components hold the name, level, cost and icon, and private fields hold the state and
 * flags. The NinjasUI and UpgradesManager references must be injected through the Attach methods
 * before any click. A purchase click forwards the tile's data and the tile itself to NinjasUI. A
 * use click makes this upgrade the active one in UpgradesManager and then asks it to refresh all
 * upgrade tiles. Each state method also updates the active flag.
 */
using UnityEngine;

using UnityEngine.UI;


public class UpgradeButton : MonoBehaviour
{

	#region Serialized variables
	
    #region UI Elements
	[SerializeField] private Text titleText;
	[SerializeField] private Text levelText;

	[SerializeField] private Text costText;
	[SerializeField] private Image icon;

	[SerializeField] private GameObject coinObject;
	[SerializeField] private GameObject lockedObject;
	[SerializeField] private GameObject activeObject;
	[SerializeField] private GameObject useButton;
	[SerializeField] private GameObject buyButton;
	[SerializeField] private GameObject tutorialButton;
	#endregion UI Elements

	#endregion Serialized variables

	#region Private vars
	private UpgradesManager upgradesmanager;
	private CoinsManager coinsManager;
	private NinjasUI ninjasUI;
    private int index;
	private int level;
	private string keyword;
	private UpgradesManager.UpgradeButtonUIState currButtonState;
	private UpgradesManager.Upgrade currUpgradeType;
	private bool purchased;
	private bool active;
    #endregion Private vars
    
	#region Getters & Setters
	public string Name{get { return titleText.text;} set { titleText.text = value; } }
	public int Index{ get { return index;} set{ index = value;} }
	/// <summary>
	/// Level and Cost parse their label text with int.Parse, so the labels must hold integer text
	/// or the getters throw.
	/// </summary>
	public int Level {get{ return int.Parse(levelText.text); } set{levelText.text = value.ToString(); } }
	public int Cost {get{ return int.Parse(costText.text); } set{costText.text = value.ToString(); } }
     
	public Sprite IconImage{ get { return icon.sprite; } set{ icon.sprite = value; } }
     
	public string Keyword{get { return keyword; } set{ keyword = value; }}
     
	public UpgradesManager.UpgradeButtonUIState ButtonState{get { return currButtonState; } set { currButtonState = value;} }
	public UpgradesManager.Upgrade UpgradeType { get{ return currUpgradeType; } set{ currUpgradeType = value; } }
     
	public bool IsPurchased {get { return purchased; } set{ purchased = value;} }
	public bool IsActive {get { return active; } set{ active = value;} }
	#endregion Getters & Setters


	private void Start()
	{
		
	}
	
    public void AttachUpgradesManager(UpgradesManager manager)
    {
        upgradesmanager = manager;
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
	/// Each branch sets every child object explicitly, so earlier states leave nothing behind. The
	/// GameObject must carry a Button component.
	/// </summary>
	private void ChangeButtonState()
	{
		
		Button thisButton = this.gameObject.GetComponent<Button>();

		if(currButtonState == UpgradesManager.UpgradeButtonUIState.Locked)
		{
			activeObject.SetActive(false);
			useButton.SetActive(false);
			buyButton.SetActive(false);
			tutorialButton.SetActive(false);
			coinObject.SetActive(false);
			lockedObject.SetActive(true);
			// Locked and Active remove the listeners as well as disabling the Button, so a tile
			// that is enabled again has no stale handlers.
			thisButton.onClick.RemoveAllListeners();
			thisButton.enabled = false;
		}
		else if(currButtonState == UpgradesManager.UpgradeButtonUIState.Active)
		{
			activeObject.SetActive(true);
			useButton.SetActive(false);
			buyButton.SetActive(false);
			tutorialButton.SetActive(true);
			coinObject.SetActive(false);
			lockedObject.SetActive(false);
			thisButton.onClick.RemoveAllListeners();
			thisButton.enabled = false;
		}
		else if(currButtonState == UpgradesManager.UpgradeButtonUIState.Purchased)
		{
			activeObject.SetActive(false);
			useButton.SetActive(true);
			buyButton.SetActive(false);
			coinObject.SetActive(false);
			tutorialButton.SetActive(true);
			lockedObject.SetActive(false);
			thisButton.enabled = true;
			// Listeners are cleared before they are re-added, so repeated calls leave exactly two
			// handlers. LoadUpgrade runs before ButtonSound.
			thisButton.onClick.RemoveAllListeners();
            thisButton.onClick.AddListener(()=> { LoadUpgrade(); });
            thisButton.onClick.AddListener(()=> { ButtonSound(); });
		}
        else if (currButtonState == UpgradesManager.UpgradeButtonUIState.Unpurchased)
		{
			activeObject.SetActive(false);
			useButton.SetActive(false);
			tutorialButton.SetActive(false);
			buyButton.SetActive(true);
			coinObject.SetActive(true);
			lockedObject.SetActive(false);
			thisButton.enabled = true;
			thisButton.onClick.RemoveAllListeners();
            thisButton.onClick.AddListener(()=> { PurchaseUpgrade(); });
            thisButton.onClick.AddListener(()=> { ButtonSound(); });
		}
	}

	public void LockedState()
	{
		currButtonState = UpgradesManager.UpgradeButtonUIState.Locked;
		ChangeButtonState();
		// The active flag is cleared after the UI is applied, because ChangeButtonState does not
		// read the flag.
		active = false;
	}

	public void ActiveState()
	{
		active = true;
		currButtonState = UpgradesManager.UpgradeButtonUIState.Active;
		ChangeButtonState();
	}

	public void LoadUpgrade()
	{
		// This requires AttachUpgradesManager to have been called. The active upgrade is updated
		// before the refresh, so the refresh sees the new choice.
		upgradesmanager.UpdateActiveUpgrade(currUpgradeType);
        upgradesmanager.RefreshButtonStates();
	}

	public void PurchasedState()
	{
		// Purchasing marks the item as owned but not in use; LoadUpgrade is what triggers the
		// refresh path to activate it.
		purchased = true;
		active = false;
		currButtonState = UpgradesManager.UpgradeButtonUIState.Purchased;
		ChangeButtonState();
	}

	public void PurchaseUpgrade()
	{
			// The tile passes itself along with the keyword and the shown cost, icon and name.
			ninjasUI.BuyUpgradeButton (keyword, Cost, IconImage, Name,this);
	}

	public void UnpurchasedState()
	{
		// The purchased flag is left unchanged here; only the active flag is reset.
		currButtonState = UpgradesManager.UpgradeButtonUIState.Unpurchased;
		active = false;
		ChangeButtonState();
	}
	public void TutorialButton()
	{
		// The shown title is passed as the item identifier.
		ninjasUI.tutorialDojoItemButtonPressed (NinjasUI.DojoItemType.Upgrade, Name);
	}

	public void ButtonSound(){
		ninjasUI.GenericSoundButton ();
	}
}
