/*
 * Builds the scrollable character and accessory shop lists from semicolon-separated text that the
 * dialogue UI supplies. Each row becomes a button carrying cost, level, keyword and type, matched
 * to an atlas sprite by name and given a lock or purchase state. Row names and descriptions are
 * appended to lists on the dialogue UI, and the name and keyword lookups later index those lists
 * and the static keyword arrays by fixed position. State decisions read the character's equipped
 * types, the current level and the coin manager's purchase IDs, and the refresh methods rerun them
 * over the stored buttons.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CharacterManager : MonoBehaviour {
	[Header("Managers")]
	[SerializeField] private DialogueUI dialogueUI;
	[SerializeField] private NinjasUI ninjasUI;
	[SerializeField] private Character character;
	[SerializeField] private LevelManager levelManager;
	[SerializeField] private CoinsManager coinsManager;

	[Header("Characters")]
	[SerializeField] private GameObject characterButtonPrefab;
	public GameObject characterListContent;
	/// <summary>
	/// Horizontal step between buttons in local units: button j sits at x = 120 + 185*j, so the
	/// third button (j = 2) lands at 490.
	/// </summary>
	private const float spacing = 185;
 	/// <summary>
 	/// Width added to the scroll content per row: 18 rows give offsetMax.x = 162 * 18 = 2916.
 	/// </summary>
 	private const float rectSpacing = 162;
	/// <summary>
	/// RefreshCharBtnStates walks this list; entries are only ever added, so calling the loader
	/// again appends a second set of buttons.
	/// </summary>
	public List<GameObject> characterListButtons = new List<GameObject>(); // this is a list of GameObject instances of character buttons

	[Header("Accessories")] 
	[SerializeField] private GameObject accessoryButtonPrefab;
	public GameObject accessoryListContent;
	/// <summary>
	/// Root objects of the accessory buttons in creation order; RefreshAccBtnStates walks this
	/// list.
	/// </summary>
	public List<GameObject> accessoryListButtons = new List<GameObject>();

	public enum CharacterGender
	{
		None,
		MaleYoung01,
		MaleOld,
		Female01,
		Robot01,
		Troll01,
		Skeleton01,
		Alien01,
		Wrestler01
	}
	public enum CharacterType
	{
		None,
		KFuMale01,
		KFuFemale01,
		WrestlerMale01,
		MuiTaiFemale01,
		MuiTaiFemale02,
		WrestlerMale02,
		PunkMale01,
		Robot01,
		WrestlerMale03,
		KFuFemale02,
		MonkMale01,
		WushuFemale01,
		MonkMale02,
		KarateMale01,
		Skeleton01,
		Troll01,
		Alien01,
		CFu01,
		NinjaMale,
		NinjaFemale
	}

	public enum BodyAnims
	{
		GameStarted,
		Victory,
		Defeated,
		GiveUp,
		Dashing,
		DashEndAttack,
		Flinch,
		Idle,
		EndAttack
	};
	public enum HeadAnims
	{
		Hit,
		Victory,
		Defeat,
		Idle,
		BoredIdle,
		Attack,
		GiveUp
	};
	public enum MouthType
	{
		BigSmile,
		FrownFront,
		FrownSide,
		Open,
		SmileFront,
		SmileSide
	};
	public enum MouthAnims
	{
		Hit,
		Victory,
		Defeat,
		Idle,
		Attack,
		GiveUp,
		Dash,
		Idle0,
		Idle1,
		Idle2,
		Idle3,
		Idle4,
		Idle5,
		Idle6,
		Idle7
	}

	/// <summary>
	/// Index i holds the keyword of the character whose CharacterType value is i + 1, as
	/// GetCharacterKeyword maps them; entries 0 and 1 also mark the two characters that
	/// UpdateButtonState treats as owned for free.
	/// </summary>
	[HideInInspector]
	public static string[] characterKeywords = {"0_char_kungfumale01", "1_char_kungfufemale01", "2_char_wrestlermale01", "3_char_muitaifemale01", "4_char_muitaifemale02",
		"5_char_wrestlermale02", "6_char_punkmale01", "7_char_robot01", "8_char_wrestlermale03", "9_char_kungfufemale02",
		"10_char_monkmale01", "11_char_wushufemale01", "12_char_monkmale02", "13_char_karatemale01", "14_char_skeleton01",
		"15_char_troll01", "16_char_alien01", "17_char_cfu01"};

	public enum AcccessoryType
	{
		None,
		TopHat,
		Aviators,
		Fez,
		GagaGlass,
		TruckerHat,
		RetroGlass,
		PoliceHat,
		ConstrHat,
		PotterGlass,
		SillyGlass,
		SailorHat,
		LaserEyes,
		PandaHat,
		WizHat,
		CowboyHat,
		MonitorHead
	}
	/// <summary>
	/// Index i holds the keyword for the AcccessoryType with value i, None included, as
	/// GetAccessoryKeyword maps them; the 17 entries line up with the 17 enum values.
	/// </summary>
	public static string[] accessoryKeywords = {"0_acc_none", "1_acc_tophat", "2_acc_aviators", "3_acc_fez", "4_acc_gagaglasses", "5_acc_truckerhat",
		"6_acc_retroglasses", "7_acc_policehat", "8_acc_constructionhat", "9_acc_hpglasses", "10_acc_sillyglasses",
		"11_acc_sailorhat", "12_acc_lasereyes", "13_acc_pandahat", "15_acc_wizardhat", "16_acc_cowboyhat", "17_acc_monitorhead"};

	public enum AccessoryPlacement
	{
		Both,
		Face,
		Head
	}

	public enum CharacterButtonUIState
	{
		None,
		Locked,
		Unpurchased,
		Purchased,
		Active
	}

	public enum AccessoryButtonUIState
	{
		None,
		Locked,
		Unpurchased,
		Purchased,
		Active
	}
	
	private Sprite tempSprite;

	/// <summary>
	/// Scratch targets for Int32.TryParse during loading; a failed parse writes 0 here, but the
	/// button keeps its previous value because the assignment to it is skipped.
	/// </summary>
	private int intCost;
	private int intLevel;
	private int intIndex;
	
	private void Start()
	{
	}
	
	/*** CHARACTER ASSET LOADING FOR BUTTON STATES ***/
	
	public void LoadAllCharacterLists() {
		string characterListDialogue = dialogueUI.GetCharacterList();
		// Each parsed row needs at least seven columns: index, name, cost, level, keyword,
		// CharacterType name and description.
		var characterList = CSVParser.parseCSV(characterListDialogue, ';');

		// A count mismatch is only logged; loading continues, and rows without a matching sprite
		// simply get no image.
		if (characterList.Count != ninjasUI.CharacterImages.Count) {
			Debug.Log("CharacterManager :: CharactersList.txt is not the same length as CharacterImages in NinjasUI");
		}
		// Adjust content size so it will scroll horizontally with all the buttons
		RectTransform rt = characterListContent.GetComponent<RectTransform>();
		rt.offsetMax = new Vector2(rectSpacing*characterList.Count, 0);

		//go through each row in the list 
		for (int j = 0; j < characterList.Count; j++)
		{
			// Rows are handled in file order, and that order becomes the index order of the
			// dialogue UI's name and description lists.
			var eachRow = characterList[j];
			/** INSTANTIATE BUTTON **/
			
			//instantiate button
			var buttonObj = Instantiate(characterButtonPrefab);
			//set parent
			buttonObj.transform.SetParent(characterListContent.transform);
			//set local position
			buttonObj.transform.localPosition = new Vector3(120+(j*spacing), -100, 0);
			//set local scale
			buttonObj.transform.localScale = new Vector3(1,1,1);
			//get character button component
			CharacterButton button = (CharacterButton) buttonObj.GetComponentInChildren(typeof(CharacterButton));
			//add the button instance to characterListButtons list
			characterListButtons.Add(buttonObj);
			
			// If the index column is not an integer, the button keeps its default Index and only a
			// message is logged.
			bool parsedIndex = Int32.TryParse(eachRow[0], out intIndex);
			if (parsedIndex)
			{
				button.Index = intIndex;
			}
			else
			{
				Debug.Log("CharacterManager :: Index for "+eachRow[1]+" in CharactersList is not an integer");
			}
			// The four managers are handed to each button before any state method runs on it.
			button.AttachNinjasUI(ninjasUI);
			button.AttachCharacter(character);
			button.AttachCharacterManager(this);
			button.AttachCoinsManager(coinsManager);
			
			// Appended in row order, so GetCharacterName's fixed indices 0 to 17 assume the rows
			// are listed in CharacterType order starting at KFuMale01.
			dialogueUI.CharacterNames.Add(eachRow[1]);
			
			//set properties to the character button
			button.Name = eachRow[1];
			
			bool parsedCost = Int32.TryParse(eachRow[2], out intCost);
			if (parsedCost)
			{
				button.Cost = intCost;
			}
			else
			{
				Debug.Log("CharacterManager :: Cost for "+button.Name+" in CharactersList is not an integer");
			}

			bool parsedLevel = Int32.TryParse(eachRow[3], out intLevel);
			if (parsedLevel)
			{
				button.Level = intLevel;
			}
			else
			{
				Debug.Log("CharacterManager :: Level for "+button.Name+" in CharactersList is not an integer");
			}
		
			button.Keyword = eachRow[4];
			// Enum.Parse is case-sensitive and throws ArgumentException when the sixth column does
			// not name a CharacterType, which ends the method before the remaining rows load.
			CharacterType type = (CharacterType) Enum.Parse(typeof(CharacterType), eachRow[5]);
			
			button.CharType = type;
			
			dialogueUI.CharacterDescriptions.Add(eachRow[6]);
			
			// Image lookup and state update come after all fields are set, since both read the
			// keyword, type, cost and level assigned above.
			FindCharacterImage(button);

			// update button state
			UpdateButtonState(button);
			
			/** SET BUTTON ACTIVE **/
			//set active
			buttonObj.SetActive(true);
		}
	} // LoadAllCharacterLists
	
	/// <summary>
	/// Linear scan of the coin manager's purchase IDs for an exact keyword match; it returns false
	/// at once when the list is empty or the button's type is None.
	/// </summary>
	private bool CheckifPurchasedCoin(AccessoryButton btn) {
		bool ret = false;
		if (coinsManager.CoinPurchaseIDs.Count != 0 && btn.CharAccType != AcccessoryType.None) {
			for (int i = 0; i < coinsManager.CoinPurchaseIDs.Count; i++) {
				if (coinsManager.CoinPurchaseIDs[i] == btn.Keyword) {
					ret = true;
					break;
				}
			}
		}

		return ret;
	}
	/// <summary>
	/// Same scan for character buttons, gated on CharacterType instead of the accessory type.
	/// </summary>
	private bool CheckifPurchasedCoin(CharacterButton btn) {
		bool ret = false;
		if (coinsManager.CoinPurchaseIDs.Count != 0 && btn.CharType != CharacterType.None) {
			for (int i = 0; i < coinsManager.CoinPurchaseIDs.Count; i++) {
				if (coinsManager.CoinPurchaseIDs[i] == btn.Keyword) {
					ret = true;
					break;
				}
			}
		}

		return ret;
	}
	/// <summary>
	/// Picks one state by priority: the currently worn body type is Active; the two starter
	/// keywords are Purchased at no cost; a purchase flag or a keyword in the coin purchase IDs is
	/// Purchased; a level above the current level is Locked; anything else is Unpurchased. Each
	/// branch calls the state method only when the button is not already in that state, so repeated
	/// refreshes leave settled buttons alone.
	/// </summary>
	private void UpdateButtonState(CharacterButton btn) {
		if (btn.CharType == character.CharBodyType) {
			if (btn.characterButtonState != CharacterButtonUIState.Active) {
				// Cost is zeroed along with the purchase flag so the equipped character shows no
				// price.
				btn.IsPurchased = true;
				btn.Cost = 0;
				
				btn.ActiveState();
			}
		} else if (btn.Keyword == characterKeywords[0] || btn.Keyword == characterKeywords[1]) {
			if (btn.characterButtonState != CharacterButtonUIState.Purchased) {
				btn.IsPurchased = true;
				btn.Cost = 0;
				
				//set PurchasedState
				btn.PurchasedState();
			}
		} else if (btn.IsPurchased || CheckifPurchasedCoin(btn)) {
			// either after purchase, in which case level wont be set to 0 or
			// alaready purchased and level was part of already unlocked ones
			if (btn.characterButtonState != CharacterButtonUIState.Purchased) {
				// set it to purchased, in case is part of already bought set level that it was before
				btn.IsPurchased = true;
				btn.Cost = 0;
				
				//set PurchasedState
				btn.PurchasedState();
			}
		} else if ((btn.Level != levelManager.CurrLevel) && btn.Level >= levelManager.CurrLevel && btn.Level != 0 && btn.IsPurchased == false) {
			// Level is greater than current level, button is set to locked as player has not reached yet
			if (btn.characterButtonState != CharacterButtonUIState.Locked) {
				// The combined test reduces to Level > CurrLevel with Level not 0: Level 5 at
				// current level 3 locks, Level 3 at level 3 falls through to Unpurchased, and
				// Level 0 never locks.
				btn.LockedState();
			}
		} else {
			//default as unpurchased
			if (btn.characterButtonState != CharacterButtonUIState.Unpurchased) {
				// Reached by characters that are not bought and not level-locked, including any
				// whose Level is 0 or at most the current level.
				btn.UnpurchasedState();
			}
		}

	} // UpdateButtonState

	/// <summary>
	/// Builds the sprite name from the keyword and takes the first exact match in the UI's
	/// character images; with no match the button's image is left unchanged.
	/// </summary>
	private void FindCharacterImage(CharacterButton c_btn) {
		string imageName = "MasterDojoAtlas_" + c_btn.Keyword;

		for (int i = 0; i < ninjasUI.CharacterImages.Count; i++) {
			if (ninjasUI.CharacterImages[i].name == imageName) {
				Sprite img = ninjasUI.CharacterImages[i];
				c_btn.CharacterImage = img;
				break;
			}
		}
	} // FindCharacterImage

	/// <summary>
	/// Re-evaluates every stored character button after the equipped character, level or purchases
	/// change; the component is looked up on each button's root object, not in its children as
	/// during loading.
	/// </summary>
	public void RefreshCharBtnStates() {
		for (int i = 0; i < characterListButtons.Count; i++)
		{
			var buttonObj = characterListButtons[i];
			CharacterButton button = (CharacterButton) buttonObj.GetComponent(typeof(CharacterButton));
			UpdateButtonState(button);
		}
	}
	
	/*** ACCESSORY ASSET LOADING FOR BUTTON STATES ***/

	
	public void LoadAllAccessoryLists() {
		string accessoryListDialogue = dialogueUI.GetAccessoryList();
		// Each accessory row needs six columns: name, cost, level, keyword, AcccessoryType name
		// and description; unlike the character list there is no index column.
		var accessoryList = CSVParser.parseCSV(accessoryListDialogue, ';');

		if (accessoryList.Count != ninjasUI.AccessoryImages.Count) {
			Debug.Log("CharacterManager :: AccessoriesList.txt is not the same length as AccessoryImages in NinjasUI");
		}

		// Adjust content size so it will scroll horizontally with all the buttons
		RectTransform rt = accessoryListContent.GetComponent<RectTransform>();
		rt.offsetMax = new Vector2(rectSpacing*accessoryList.Count, 0);

		//go through each row in the list 
		for (int j = 0; j < accessoryList.Count; j++)
		{
			// Row order sets the index order of the accessory name list, which GetAccessoryName
			// reads by AcccessoryType value, so row 0 must be the None entry.
			var eachRow = accessoryList[j];
			/** INSTANTIATE BUTTON **/
			
			//instantiate button
			var buttonObj = Instantiate(accessoryButtonPrefab);
			//set parent
			buttonObj.transform.SetParent(accessoryListContent.transform);
			//set local position
			buttonObj.transform.localPosition = new Vector3(120+(j*spacing), -100, 0);
			//set local scale
			buttonObj.transform.localScale = new Vector3(1,1,1);
			//get accessory button component
			AccessoryButton button = (AccessoryButton) buttonObj.GetComponentInChildren(typeof(AccessoryButton));
			//add the button instance to accessoryListButtons list
			accessoryListButtons.Add(buttonObj);
			
			button.AttachNinjasUI(ninjasUI);
			button.AttachCharacter(character);
			button.AttachCharacterManager(this);
			button.AttachCoinsManager(coinsManager);
			
			dialogueUI.AccessoryNames.Add(eachRow[0]);
			
			//set properties to the accessory button
			button.Name = eachRow[0];
			
			bool parsedCost = Int32.TryParse(eachRow[1], out intCost);
			if (parsedCost)
			{
				button.Cost = intCost;
			}
			else
			{
				Debug.Log("CharacterManager :: Cost for "+button.Name+" in AccessoriesList is not an integer");
			}
			
			bool parsedLevel = Int32.TryParse(eachRow[2], out intLevel);
			if (parsedLevel)
			{
				button.Level = intLevel;
			}
			else
			{
				Debug.Log("CharacterManager :: Level for "+button.Name+" in AccessoriesList is not an integer");
			}
		
			button.Keyword = eachRow[3];
			// Throws ArgumentException on an unknown type name, ending the load at that row.
			AcccessoryType type = (AcccessoryType) Enum.Parse(typeof(AcccessoryType), eachRow[4]);
			
			button.CharAccType = type;
			
			dialogueUI.AccessoryDescriptions.Add(eachRow[5]);
		
			FindAccessoryImage(button);

			// update button state
			UpdateButtonState(button);
			
			/** SET BUTTON ACTIVE **/
			//set active
			buttonObj.SetActive(true);
		}
	} // LoadAllAccessoryLists

	/// <summary>
	/// Accessory state by priority: the None button is Active when all three slots (Both, Face,
	/// Head) on the character are empty, and otherwise Purchased for free; a type worn in any slot
	/// is Active; a purchase flag or coin purchase ID makes it Purchased; a level above the current
	/// one locks it; otherwise it is Unpurchased.
	/// </summary>
	private void UpdateButtonState(AccessoryButton btn)
	{
		if (btn.CharAccType == AcccessoryType.None) {
			if (character.CharBothAccType == AcccessoryType.None && character.CharFaceAccType == AcccessoryType.None && character.CharHeadAccType == AcccessoryType.None) {
				// equipped
				if (btn.accessoryButtonState != AccessoryButtonUIState.Active)
				{
					btn.ActiveState();
				}
			} else if (btn.accessoryButtonState != AccessoryButtonUIState.Purchased) {
				btn.PurchasedState();
				btn.IsPurchased = true;
				btn.Cost = 0;
			}
			
		} else if ((btn.CharAccType == character.CharBothAccType) || (btn.CharAccType == character.CharFaceAccType) || (btn.CharAccType == character.CharHeadAccType))
		{
			// equipped
			if (btn.accessoryButtonState != AccessoryButtonUIState.Active)
			{
				btn.ActiveState();
			}
		} else if (btn.IsPurchased || CheckifPurchasedCoin(btn)) { // already bought and unlocked
			if (btn.accessoryButtonState != AccessoryButtonUIState.Purchased)
			{
				//set PurchasedState
				// set it to purchased, in case is part of already bought set level that it was before
				btn.IsPurchased = true;
				btn.Cost = 0;

				btn.PurchasedState();
			}
		} else if ((btn.Level != levelManager.CurrLevel) && btn.Level >= levelManager.CurrLevel && btn.Level != 0 && btn.IsPurchased == false)
		{
			// Level is greater than current level, button is set to locked as player has not reached yet
			if (btn.accessoryButtonState != AccessoryButtonUIState.Locked)
			{
				// Same level test as for characters: Level 4 at current level 2 locks, while Level
				// 2 at level 2 does not.
				btn.LockedState();
			}
		}
		else
		{
			//default as unpurchased
			if (btn.accessoryButtonState != AccessoryButtonUIState.Unpurchased)
			{
				btn.UnpurchasedState();
			}
		}
	} // UpdateButtonState
	
	/// <summary>
	/// Same name-based sprite lookup as for characters, run against the accessory image list.
	/// </summary>
	private void FindAccessoryImage(AccessoryButton ac_btn) {

		string imageName = "MasterDojoAtlas_" + ac_btn.Keyword;

		for (int i = 0; i < ninjasUI.AccessoryImages.Count; i++) {
			if (ninjasUI.AccessoryImages[i].name == imageName) {
				Sprite img = ninjasUI.AccessoryImages[i];
				ac_btn.AccessoryImage = img;
				break;
			}
		}
	} // FindAccessoryImage
	
	/// <summary>
	/// Reruns the accessory state rules on every stored button, again reading the component from
	/// the root object.
	/// </summary>
	public void RefreshAccBtnStates() {
		for (int i = 0; i < accessoryListButtons.Count; i++)
		{
			var buttonObj = accessoryListButtons[i];
			AccessoryButton button = (AccessoryButton) buttonObj.GetComponent(typeof(AccessoryButton));
			UpdateButtonState(button);
		}
	}

	/// <summary>
	/// Maps each AcccessoryType to the keyword at the same position, for example TopHat (value 1)
	/// to accessoryKeywords[1], "1_acc_tophat"; the result is also logged on each call.
	/// </summary>
	public string GetAccessoryKeyword(AcccessoryType accType)
	{
		string accKeyword = string.Empty;

		if (accType == AcccessoryType.None) {
			accKeyword = accessoryKeywords[0];
		} else if (accType == AcccessoryType.TopHat) {
			accKeyword = accessoryKeywords[1];
		} else if (accType == AcccessoryType.Aviators) {
			accKeyword = accessoryKeywords[2];
		} else if (accType == AcccessoryType.Fez) {
			accKeyword = accessoryKeywords[3];
		} else if (accType == AcccessoryType.GagaGlass) {
			accKeyword = accessoryKeywords[4];
		} else if (accType == AcccessoryType.TruckerHat) {
			accKeyword = accessoryKeywords[5];
		} else if (accType == AcccessoryType.RetroGlass) {
			accKeyword = accessoryKeywords[6];
		} else if (accType == AcccessoryType.PoliceHat) {
			accKeyword = accessoryKeywords[7];
		} else if (accType == AcccessoryType.ConstrHat) {
			accKeyword = accessoryKeywords[8];
		} else if (accType == AcccessoryType.PotterGlass) {
			accKeyword = accessoryKeywords[9];
		} else if (accType == AcccessoryType.SillyGlass) {
			accKeyword = accessoryKeywords[10];
		} else if (accType == AcccessoryType.SailorHat) {
			accKeyword = accessoryKeywords[11];
		} else if (accType == AcccessoryType.LaserEyes) {
			accKeyword = accessoryKeywords[12];
		} else if (accType == AcccessoryType.PandaHat) {
			accKeyword = accessoryKeywords[13];
		} else if (accType == AcccessoryType.WizHat) {
			accKeyword = accessoryKeywords[14];
		} else if (accType == AcccessoryType.CowboyHat) {
			accKeyword = accessoryKeywords[15];
		} else if (accType == AcccessoryType.MonitorHead) {
			accKeyword = accessoryKeywords[16];
		} 
		
		Debug.Log("CharacterManager :: accessory keyword for " + accType + " is " + accKeyword);
		return accKeyword;
	}
	
	/// <summary>
	/// Maps a CharacterType to the characterKeywords entry one position lower, for example
	/// KFuFemale01 to index 1; None and any type after CFu01 fall through and return string.Empty.
	/// </summary>
	public string GetCharacterKeyword(CharacterType charType)
	{
		string charKeyword = string.Empty;

		if (charType == CharacterType.KFuMale01) {
			charKeyword = characterKeywords[0];
		} else if (charType ==  CharacterType.KFuFemale01) {
			charKeyword = characterKeywords[1];
		} else if (charType == CharacterType.WrestlerMale01) {
			charKeyword = characterKeywords[2];
		} else if (charType == CharacterType.MuiTaiFemale01) {
			charKeyword = characterKeywords[3];
		} else if (charType == CharacterType.MuiTaiFemale02) {
			charKeyword = characterKeywords[4];
		} else if (charType == CharacterType.WrestlerMale02) {
			charKeyword = characterKeywords[5];
		} else if (charType == CharacterType.PunkMale01) {
			charKeyword = characterKeywords[6];
		} else if (charType == CharacterType.Robot01) {
			charKeyword = characterKeywords[7];
		} else if (charType == CharacterType.WrestlerMale03) {
			charKeyword = characterKeywords[8];
		} else if (charType == CharacterType.KFuFemale02) {
			charKeyword = characterKeywords[9];
		} else if (charType == CharacterType.MonkMale01) {
			charKeyword = characterKeywords[10];
		} else if (charType == CharacterType.WushuFemale01) {
			charKeyword = characterKeywords[11];
		} else if (charType == CharacterType.MonkMale02) {
			charKeyword = characterKeywords[12];
		} else if (charType == CharacterType.KarateMale01) {
			charKeyword = characterKeywords[13];
		} else if (charType == CharacterType.Skeleton01) {
			charKeyword = characterKeywords[14];
		} else if (charType == CharacterType.Troll01) {
			charKeyword = characterKeywords[15];
		} else if (charType == CharacterType.Alien01) {
			charKeyword = characterKeywords[16];
		} else if (charType == CharacterType.CFu01) {
			charKeyword = characterKeywords[17];
		}

		return charKeyword;
	}

	/// <summary>
	/// Reads the dialogue UI's loaded names by fixed position, so LoadAllCharacterLists must run
	/// first; unmapped types return "None", and a list shorter than the requested index throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public string GetCharacterName(CharacterType charType)
	{
		string charName = "None";
		
		if(charType == CharacterType.KFuMale01) {
			charName = dialogueUI.CharacterNames[0];
		} else if (charType ==  CharacterType.KFuFemale01) {
			charName = dialogueUI.CharacterNames[1];
		} else if (charType == CharacterType.WrestlerMale01) {
			charName = dialogueUI.CharacterNames[2];
		} else if (charType == CharacterType.MuiTaiFemale01) {
			charName = dialogueUI.CharacterNames[3];
		} else if (charType == CharacterType.MuiTaiFemale02) {
			charName = dialogueUI.CharacterNames[4];
		} else if (charType == CharacterType.WrestlerMale02) {
			charName = dialogueUI.CharacterNames[5];
		} else if (charType == CharacterType.PunkMale01) {
			charName = dialogueUI.CharacterNames[6];
		} else if (charType == CharacterType.Robot01) {
			charName = dialogueUI.CharacterNames[7];
		} else if (charType == CharacterType.WrestlerMale03) {
			charName = dialogueUI.CharacterNames[8];
		} else if (charType == CharacterType.KFuFemale02) {
			charName = dialogueUI.CharacterNames[9];
		} else if (charType == CharacterType.MonkMale01) {
			charName = dialogueUI.CharacterNames[10];
		} else if (charType == CharacterType.WushuFemale01) {
			charName = dialogueUI.CharacterNames[11];
		} else if (charType == CharacterType.MonkMale02) {
			charName = dialogueUI.CharacterNames[12];
		} else if (charType == CharacterType.KarateMale01) {
			charName = dialogueUI.CharacterNames[13];
		} else if (charType == CharacterType.Skeleton01) {
			charName = dialogueUI.CharacterNames[14];
		} else if (charType == CharacterType.Troll01) {
			charName = dialogueUI.CharacterNames[15];
		} else if (charType == CharacterType.Alien01) {
			charName = dialogueUI.CharacterNames[16];
		} else if (charType == CharacterType.CFu01) {
			charName = dialogueUI.CharacterNames[17];
		}
		
		Debug.Log("CharacterManager :: character name for " + charType + " is " + charName);
		return charName;
	}

	/// <summary>
	/// Reads AccessoryNames by the type's enum value, so LoadAllAccessoryLists must run first; a
	/// value outside the mapped types returns "None", and a short name list throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public string GetAccessoryName(AcccessoryType accType)
	{
		string accName = "None";
		
		if (accType == AcccessoryType.None) {
			accName = dialogueUI.AccessoryNames[0];
		} else if (accType == AcccessoryType.TopHat) {
			accName = dialogueUI.AccessoryNames[1];
		} else if (accType == AcccessoryType.Aviators) {
			accName = dialogueUI.AccessoryNames[2];
		} else if (accType == AcccessoryType.Fez) {
			accName = dialogueUI.AccessoryNames[3];
		} else if (accType == AcccessoryType.GagaGlass) {
			accName = dialogueUI.AccessoryNames[4];
		} else if (accType == AcccessoryType.TruckerHat) {
			accName = dialogueUI.AccessoryNames[5];
		} else if (accType == AcccessoryType.RetroGlass) {
			accName = dialogueUI.AccessoryNames[6];
		} else if (accType == AcccessoryType.PoliceHat) {
			accName = dialogueUI.AccessoryNames[7];
		} else if (accType == AcccessoryType.ConstrHat) {
			accName = dialogueUI.AccessoryNames[8];
		} else if (accType == AcccessoryType.PotterGlass) {
			accName = dialogueUI.AccessoryNames[9];
		} else if (accType == AcccessoryType.SillyGlass) {
			accName = dialogueUI.AccessoryNames[10];
		} else if (accType == AcccessoryType.SailorHat) {
			accName = dialogueUI.AccessoryNames[11];
		} else if (accType == AcccessoryType.LaserEyes) {
			accName = dialogueUI.AccessoryNames[12];
		} else if (accType == AcccessoryType.PandaHat) {
			accName = dialogueUI.AccessoryNames[13];
		} else if (accType == AcccessoryType.WizHat) {
			accName = dialogueUI.AccessoryNames[14];
		} else if (accType == AcccessoryType.CowboyHat) {
			accName = dialogueUI.AccessoryNames[15];
		} else if (accType == AcccessoryType.MonitorHead) {
			accName = dialogueUI.AccessoryNames[16];
		} 
		
		Debug.Log("CharacterManager :: accessory keyword for " + accType + " is " + accName);
		return accName;
	}
}
