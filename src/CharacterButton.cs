/*
 * Drives one character tile in a menu by switching it between four display states: locked, active,
 * purchased and unpurchased. Name, cost, level and sprite are kept directly in the tile's UI
 * components, and the state itself is kept in private fields. Callers must inject the NinjasUI,
 * Character and CharacterManager references through the Attach methods before any click can fire,
 * since the click handlers use them without checks. A purchase click hands the tile's data and the
 * tile itself to NinjasUI. A use click loads and saves the character, then asks the manager to
 * refresh the tile states.
 */
using UnityEngine.UI;
using UnityEngine;


public class CharacterButton : MonoBehaviour 
{

	#region Serialized Variables

    #region UI Elements
	[SerializeField] private Text titleText;
	[SerializeField] private Text levelText;
	[SerializeField] private Text costText;
	[SerializeField] private Image image;
	[SerializeField] private GameObject coinObject;
	[SerializeField] private GameObject lockedObject;
	[SerializeField] private GameObject activeObject;
	[SerializeField] private GameObject useButton;
	[SerializeField] private GameObject buyButton;
	[SerializeField] private GameObject tutorialButton;
	#endregion UI Elements

	#endregion Serialized Variables

	#region Private vars
	private NinjasUI ninjasUI;
	private CharacterManager characterManager;
	private Character character;
	private CoinsManager coinsManager;
	private int index;
	private string keyword;
	private CharacterManager.CharacterType currCharType;
	private CharacterManager.CharacterButtonUIState buttonState;
	private bool purchased;
	private bool active;
	#endregion Private vars

	#region Getters & Setters
	/// <summary>
	/// These properties have no backing field; each value lives in the UI component it is shown in.
	/// </summary>
	public string Name { get{ return titleText.text; } set{ titleText.text = value; }}
	public int Index { get{ return index; } set{ index = value; }}
	/// <summary>
	/// Cost is read back with int.Parse from the shown text, so "250" gives 250 and any non-integer
	/// text throws a FormatException.
	/// </summary>
	public int Cost { get{ return int.Parse(costText.text); } set{ costText.text = value.ToString(); }}
	public Sprite CharacterImage{ get{ return image.sprite; } set{ image.sprite = value; }}

	public string Keyword { get{ return keyword; } set{ keyword = value; }}
	public CharacterManager.CharacterType CharType { get{ return currCharType; } set{ currCharType = value; } }
	public CharacterManager.CharacterButtonUIState characterButtonState
	{
		get {return buttonState; }
		set { buttonState = value; }
	}
	/// <summary>
	/// Level is parsed from the label in the same way, so the label must hold plain integer text
	/// even while ChangeButtonState has it hidden.
	/// </summary>
	public int Level {get{ return int.Parse(levelText.text); } set{levelText.text = value.ToString(); } }
	public bool IsPurchased {get { return purchased; } set{ purchased = value;} }
	public bool IsActive {get { return active; } set{ active = value;} }
	#endregion

	private void Start()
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

	/// <summary>
	/// Every branch sets every child object and the Button component itself, so the result does not
	/// depend on which state came before. The GameObject must carry a Button component. If the
	/// state matches none of the four values, nothing is changed.
	/// </summary>
	private void ChangeButtonState()
	{
		
		Button thisButton = this.gameObject.GetComponent<Button>();

		if(buttonState == CharacterManager.CharacterButtonUIState.Locked)
		{
			activeObject.SetActive(false);
			useButton.SetActive(false);
			buyButton.SetActive(false);
			coinObject.SetActive(false);
			levelText.enabled = true;
			lockedObject.SetActive(true);
			tutorialButton.SetActive(false);
			// Disabling the Button component blocks clicks, but it leaves any listeners that were
			// added earlier in place.
			thisButton.enabled = false;

		}
		else if(buttonState == CharacterManager.CharacterButtonUIState.Active)
		{
			activeObject.SetActive(true);
			useButton.SetActive(false);
			buyButton.SetActive(false);
			coinObject.SetActive(false);
			levelText.enabled = false;
			lockedObject.SetActive(false);
			tutorialButton.SetActive(true);
			thisButton.enabled = false;
		}
		else if(buttonState == CharacterManager.CharacterButtonUIState.Purchased)
		{
			activeObject.SetActive(false);
			useButton.SetActive(true);
			buyButton.SetActive(false);
			coinObject.SetActive(false);
			levelText.enabled = false;
			lockedObject.SetActive(false);
			tutorialButton.SetActive(true);
			thisButton.enabled = true;
			// Clearing the listeners before adding new ones keeps repeated state changes from
			// stacking handlers. Two Purchased calls without this would run LoadCharacter twice
			// per click.
			thisButton.onClick.RemoveAllListeners();
            // Listeners run in the order they were added, so the character loads before the sound
            // plays.
            thisButton.onClick.AddListener(()=> { LoadCharacter(); });
            thisButton.onClick.AddListener(()=> { ButtonSound(); });
		}
        else if (buttonState == CharacterManager.CharacterButtonUIState.Unpurchased)
		{
			activeObject.SetActive(false);
			useButton.SetActive(false);
			buyButton.SetActive(true);
			coinObject.SetActive(true);
			levelText.enabled = false;
			lockedObject.SetActive(false);
			tutorialButton.SetActive(false);
			thisButton.enabled = true;
			thisButton.onClick.RemoveAllListeners();
            thisButton.onClick.AddListener(()=> { PurchaseCharacter(); });
            thisButton.onClick.AddListener(()=> { ButtonSound(); });
		}
	}

	/// <summary>
	/// Only the display state changes here; the purchased and active flags keep their earlier
	/// values.
	/// </summary>
	public void LockedState()
	{
		
		buttonState = CharacterManager.CharacterButtonUIState.Locked;

		ChangeButtonState();
	}

	/// <summary>
	/// This sets the active flag but leaves the purchased flag as it was.
	/// </summary>
	public void ActiveState()
	{
		active = true;
		buttonState = CharacterManager.CharacterButtonUIState.Active;
		ChangeButtonState();
	}

	/// <summary>
	/// The character is saved immediately after loading, and the manager refresh comes after the
	/// save.
	/// </summary>
	public void LoadCharacter()
	{
		character.LoadCharacter(currCharType);
		character.SaveCharacterData();

		characterManager.RefreshCharBtnStates();
	}

	public void PurchaseCharacter()
	{
		// The tile passes itself along with the name, cost and sprite read from its UI components.
		ninjasUI.BuyCharItemButton (keyword, Cost, CharacterImage, Name,this);
	}

	public void PurchasedState()
	{
		purchased = true;
		buttonState = CharacterManager.CharacterButtonUIState.Purchased;
		ChangeButtonState();
	}

	/// <summary>
	/// The purchased flag is not cleared here, so IsPurchased can stay true while the tile shows as
	/// unpurchased.
	/// </summary>
	public void UnpurchasedState()
	{
		buttonState = CharacterManager.CharacterButtonUIState.Unpurchased;
		ChangeButtonState();
	}

	public void TutorialButton()
	{
		// The shown title text is passed as the item identifier.
		ninjasUI.tutorialDojoItemButtonPressed (NinjasUI.DojoItemType.Character, Name);
	}
	public void ButtonSound(){
		ninjasUI.GenericSoundButton ();
	}
}
