/*
 * Loads a semicolon-separated key table into paired English and French dictionaries in Awake. In
 * Start, it fills name/description lists from one resource of each per-language pair and loads
 * both level message lists. Most getters read the serialized language's GameLanguage on each call.
 * They then look a key up through GetTextFromKey, return one of a fixed string pair, or return a
 * resource name for other code to load. GetLevelInfo builds a fixed reward table around the level
 * messages loaded in Start, so it needs Start to have finished first. Other scripts reach the
 * component through the static Instance set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Supplies localized interface text, per-language resource list names and the level reward table;
/// every lookup follows the serialized language choice.
/// </summary>
public class DialogueUI: MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake with no duplicate check, so a second instance in a scene replaces the
	/// first.
	/// </summary>
	public static DialogueUI Instance;

	/// <summary>
	/// Every language decision in this class starts from this field's GameLanguage. Getters read it
	/// at call time, so a later change affects key lookups and list names but not the lists Start
	/// has already filled.
	/// </summary>
	[SerializeField]
	SelectedLanguage selectedLanguage;
	/// <summary>
	/// Read-only access to the serialized reference; with no setter, other scripts can read it but
	/// cannot assign a different object.
	/// </summary>
	public SelectedLanguage _SelectedLanguage {
		get {
			return selectedLanguage;
		}
	}

	/// <summary>
	/// UI text is loaded here rather than in Start so other scripts can call GetTextFromKey from
	/// their own Start.
	/// </summary>
	void Awake ()
	{
		Instance = this;

		// Instance is already set when this runs. If a short row makes LoadUiText throw, Instance
		// still points here, but the dictionaries hold only the rows read before the failure.
		LoadUiText();
	}

	/// <summary>
	/// Start fills none of these seven name/description pairs. Their contents come from the
	/// inspector or from other scripts writing the public lists.
	/// </summary>
	[Header ("Word List Tutorial Text")]
	public List<string> WordListNames = new List<string> ();
	public List<string> WordListDescriptions = new List<string> ();
	[Header ("Coin Packs Tutorial Text")]
	public List<string> CoinPackNames = new List<string> ();
	public List<string> CoinPackDescriptions = new List<string> ();
	[Header ("Ninja Star Packs Tutorial Text")]
	public List<string> NinjaStarPackNames = new List<string> ();
	public List<string> NinjaStarPackDescriptions = new List<string> ();
	[Header ("Arena List Tutorial Text")]
	public List<string> ArenaNames = new List<string> ();
	public List<string> ArenaDescriptions = new List<string> ();
	[Header ("Character List Tutorial Text")]
	public List<string> CharacterNames = new List<string> ();
	public List<string> CharacterDescriptions = new List<string> ();
	[Header ("Accessories List Tutorial Text")]
	public List<string> AccessoryNames = new List<string> ();
	public List<string> AccessoryDescriptions = new List<string> ();
	[Header ("Upgrades List Tutorial Text")]
	public List<string> UpgradesNames = new List<string> ();
	public List<string> UpgradesDescriptions = new List<string> ();


	/// <summary>
	/// Filled by Start from the tutorial resource of the active language. Each row adds one name
	/// and one description, so index i in one list matches index i in the other.
	/// </summary>
	[Header ("Tutorial Text")]
	public List<string> tutorialNames = new List<string> ();
	public List<string> tutorialDescriptions = new List<string> ();
	/// <summary>
	/// Dialogue resource names come in English and French pairs; Start loads one of each pair
	/// according to the language.
	/// </summary>
	string tutorialText = "tutorialText";
	string tutorialText_French = "tutorialText_FR";
	/// <summary>
	/// Same pattern as the tutorial pair: Start loads one of the two resource names below into
	/// these lists.
	/// </summary>
	[Header ("Select Word List Text")]
	public List<string> selectWordListNames = new List<string> ();
	public List<string> selectWordListDescriptions = new List<string> ();
	string selectText = "selectWordListText";
	string selectText_French = "selectWordListText_FR";
	/// <summary>
	/// Loaded in Start only from the resource matching the language at that moment.
	/// </summary>
	[Header ("Win Text")]
	public List<string> winNames = new List<string> ();
	public List<string> winDescriptions = new List<string> ();
	string winText = "winText";
	string winText_French = "winText_FR";
	[Header ("Lose Text")]
	public List<string> loseNames = new List<string> ();
	public List<string> loseDescriptions = new List<string> ();
	string loseText = "loseText";
	string loseText_French = "loseText_FR";
	/// <summary>
	/// One of shareText or shareText_French fills these lists in Start, never both.
	/// </summary>
	[Header ("Share Text")]
	public List<string> shareNames = new List<string> ();
	public List<string> shareDescriptions = new List<string> ();
	string shareText = "shareText";
	string shareText_French = "shareText_FR";
	/// <summary>
	/// The resource names here end in "profileList" rather than "Text", and Start uses them exactly
	/// as written.
	/// </summary>
	[Header ("Profile Text")]
	public List<string> profileNames = new List<string> ();
	public List<string> profileDescriptions = new List<string> ();
	string profileText = "profileList";
	string profileText_French = "profileList_FR";
	/// <summary>
	/// Intro lists are the first ones Start loads in either language branch.
	/// </summary>
	[Header ("Intro Text")]
	public List<string> introNames = new List<string> ();
	public List<string> introDescriptions = new List<string> ();
	string introText = "introText";
	string introText_French = "introText_FR";
	/// <summary>
	/// Single-column lists indexed by level number. GetLevelMessage and GetLevelInfo read them by
	/// position, so row order in each resource is the level order.
	/// </summary>
	[Header ("Level Msg Text")]
	public List<string> LevelMsg_EN = new List<string> ();
	public List<string> LevelMsg_FR = new List<string> ();
	/// <summary>
	/// Level messages load for both languages regardless of the current language, so GetLevelInfo
	/// can index either list.
	/// </summary>
	string levelMsgEn = "levelMessage_EN";
	string levelMsgFr = "levelMessage_FR";

	/// <summary>
	/// Both dictionaries share the keys from the first column of one resource, so they always hold
	/// the same key set.
	/// </summary>
	public Dictionary<string,string> uitext_EN = new Dictionary<string, string>();
	/// <summary>
	/// Public and mutable, so entries added after Awake are seen by GetTextFromKey on the next
	/// lookup.
	/// </summary>
	public Dictionary<string,string> uitext_FR = new Dictionary<string,string>();

	/// <summary>
	/// Keys into the uitext dictionaries, not display text. They must match first-column entries of
	/// uiList_Text exactly, because the dictionaries use the default string comparer, which is
	/// case-sensitive.
	/// </summary>
	string Title_Funds = "fundstitle";
	string Description_Funds = "fundsdesc";
	string Title_NA = "natitle";
	string Description_NA = "nadesc";

	/// <summary>
	/// Each of these keys is passed unchanged to GetTextFromKey by one getter further down.
	/// </summary>
	string LevelText = "level";
	string CoinText = "coins";
	string NoPowerup = "nopowerup";
	string NoneUnlocked = "noneunlocked";
	string OnnTitle = "title";
	/// <summary>
	/// Used exactly as written, including its capitalization, so the resource row must match it
	/// character for character.
	/// </summary>
	string onnDescription = "Oonndesc";

	/// <summary>
	/// Looked up by GetPurchaseSuccessText and GetPurchaseFailText at the end of the class.
	/// </summary>
	string successTxt = "purchasesuccess";
	string failTxt = "purchasefail";

	/// <summary>
	/// Menu caption keys. Each has a matching GetDojo…MenuText getter, and the key names do not
	/// follow one pattern, so copy them exactly when adding rows.
	/// </summary>
	string dojoMenuText = "dojoMenu";
	string coinsMenuText = "dojoCoin";
	string charMenuText = "dojoChar";
	string arenaMenuText = "dojoArena";
	string starMenuText = "starsDojo";
	string profileMenuText = "dojoProfile";
	string wordMenuText = "wlDojo";
	string upgradeMenuText = "upgradesDojo";

	/// <summary>
	/// Keys for toggle labels read by GetOnText and GetOffText.
	/// </summary>
	string on = "on";
	string off = "off";

	/// <summary>
	/// Keys for GetStarTxt, GetRound and GetNoneTxt.
	/// </summary>
	string starText = "ninjastars";
	string round = "round";
	string none = "none";

	//LeaderBoard
	string Title_leaderboard = "Not Available";
	/// <summary>
	/// The leaderboard and achievement pairs are written straight into Text components and bypass
	/// uitext_EN and uitext_FR. Editing uiList_Text does not change them, and they still show if
	/// that resource failed to load.
	/// </summary>
	string Description_leaderboard = "Sorry! The leaderboard is not available at this time. Check your Wi-Fi connection.";
	string Title_leaderboard_French = "Indisponible";
	string Description_leaderboard_French = "Pardon! Le classement n'est pas disponible pour le moment. Vérifiez votre connexion Wi-Fi.";

	//Achievements
	string Title_achievements = "Not Available";
	string Description_achievements = "Sorry! Your achievements are not available at this time. Check your Wi-Fi connection.";
	string Title_achievements_French = "Indisponible";
	string Description_achievements_French = "Pardon! Vos réalisations ne sont pas disponibles pour le moment. Vérifiez votre connexion Wi-Fi.";

	/// <summary>
	/// Returned as-is by the login getter below. It ends with a space so a caller can append text
	/// without adding a separator.
	/// </summary>
	string FacebookLogin = "Logged in as ";
	string FacebookLogin_French = "Connecté dans un ";

	string FacebookNotLogged = "You are not logged in.";
	string FacebookNotLogged_French = "Vous n'êtes pas connecté.";

	string FacebookOnShare = "Thanks for sharing!";
	string FacebookOnShare_French = "Merci d'avoir partagé!";

	/// <summary>
	/// Returned as-is, like the login and share strings, without any dictionary lookup.
	/// </summary>
	string steamleaderboard = "Check out your score on the Steam community leaderboard!";
	string steamleaderboard_French = "Découvrez votre score sur le classement de la communauté Steam!";

	/// <summary>
	/// Resource names, not text. The list getters below hand one of each pair to callers, which
	/// load the resource themselves.
	/// </summary>
	string ninjaWordList = "NinjaWordLists";
	string ninjaWordList_French = "NinjaWordLists_FR";
	string ninjaCharacterList = "CharactersList";
	string ninjaCharacterList_French = "CharactersList_FR";
	string ninjaAccessoryList = "AccessoriesList";
	string ninjaAccessoryList_French = "AccessoriesList_FR";
	string ninjaUpgradeList = "UpgradesList";
	string ninjaUpgradeList_French = "UpgradesList_FR";
	string ninjaMissionList = "Missions/MissionList1";
	string ninjaMissionList_French = "Missions/MissionList1_FR";
	string ninjaArenaList = "ArenasList";
	string ninjaArenaList_French = "ArenasList_FR";
	string ninjaStarList = "GetNinjaStarsList";
	string ninjaStarList_French = "GetNinjaStarsList_FR";

	/// <summary>
	/// Each row must have at least three fields: key, English text, French text. A shorter row
	/// throws an index exception and stops loading the remaining rows.
	/// </summary>
	void LoadUiText ()
	{
		// The same ';' separator argument is used by every parse in this class, so all these
		// resources must share one field delimiter.
		List<List<string>> dialogueText = CSVParser.parseCSV("uiList_Text" , ';');
		// Rows are read in file order, which decides which row wins on a repeated key.
		for (int i = 0; i < dialogueText.Count; i++) {
			List<string> strings = dialogueText[i];

			// A duplicate key is logged and the later row replaces the earlier one.
			if ( uitext_EN.ContainsKey (strings [0]) ) {
				Debug.Log("DialogueUI :: duplicate english key " + strings [0]);
			}

			if ( uitext_FR.ContainsKey (strings [0]) ) {
				Debug.Log("DialogueUI :: duplicate french key " + strings [0]);
			}

			// The indexer assignment, unlike Add, does not throw on a repeated key, which is why
			// the checks above only log.
			uitext_EN[strings[0]] = strings[1];
			// strings[2] is read after the English entry has already been stored. A row with
			// exactly two fields therefore leaves its English text in uitext_EN, and the exception
			// skips only the French entry and every later row.
			uitext_FR[strings[0]] = strings[2];
		}
	}

	/// <summary>
	/// Returns the text for a key in the given language. Any language other than French falls back
	/// to the English table.
	/// </summary>
	public string GetTextFromKey(SelectedLanguage.Language language, string key) {
		// The empty default cannot reach the caller, because both branches assign returnText from
		// text after the lookup.
		string returnText = string.Empty;

		if (language == SelectedLanguage.Language.French) {

			string text;
			// TryGetValue sets text to null on a miss; the later assignment overwrites the empty
			// default, so a missing key returns null, not string.Empty.
			bool hasValue = uitext_FR.TryGetValue (key, out text);
			if (hasValue) {
				returnText = text;

			} else {
				// Only logs. Execution continues to the assignment below, so callers get no
				// exception on a missing key.
				Debug.Log("DialogueUI :: french key not found " + key);
			}

			returnText = text;

		} else {

			string text;
			bool hasValue = uitext_EN.TryGetValue (key, out text);
			if (hasValue) {
				returnText = text;

			} else {
				Debug.Log("DialogueUI :: english key not found " + key);
			}

			// Same as the French branch: on a miss, TryGetValue leaves text null and this line
			// returns null.
			returnText = text;
		}

		return returnText;
	}

	/// <summary>
	/// Runs after every Awake, so selectedLanguage must be assigned in the inspector before this;
	/// the selected language is read once here, and later language changes do not reload these
	/// lists.
	/// </summary>
	void Start ()
	{
		// Both branches fill the same seven lists, so the language active when Start runs decides
		// their contents for the life of this component.
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			LoadDialogue (introText_French, introNames, introDescriptions);
			LoadDialogue (winText_French, winNames, winDescriptions);
			LoadDialogue (loseText_French, loseNames, loseDescriptions);
			LoadDialogue (shareText_French, shareNames, shareDescriptions);
			LoadDialogue (tutorialText_French, tutorialNames, tutorialDescriptions);
			LoadDialogue (selectText_French, selectWordListNames, selectWordListDescriptions);
			LoadDialogue (profileText_French, profileNames, profileDescriptions);
		} else {
			LoadDialogue (introText, introNames, introDescriptions);
			LoadDialogue (winText, winNames, winDescriptions);
			LoadDialogue (loseText, loseNames, loseDescriptions);
			LoadDialogue (shareText, shareNames, shareDescriptions);
			LoadDialogue (tutorialText, tutorialNames, tutorialDescriptions);
			LoadDialogue (selectText, selectWordListNames, selectWordListDescriptions);
			LoadDialogue (profileText, profileNames, profileDescriptions);
		}
		// Loaded outside the language branch through the single-column overload, so both level
		// lists are filled whichever language is active.
		LoadDialogue (levelMsgEn, LevelMsg_EN);
		LoadDialogue (levelMsgFr, LevelMsg_FR);	
	}

	/// <summary>
	/// Appends without clearing, so a second call for the same lists duplicates their entries. Each
	/// row needs at least two fields.
	/// </summary>
	void LoadDialogue (string list, List<string> names, List<string> descriptions)
	{
		// One call appends to two lists that must be passed as a matching pair.
		List<List<string>> dialogueText = CSVParser.parseCSV (list, ';');
		for (int i = 0; i < dialogueText.Count; i++) {
			List<string> strings = dialogueText[i];
			// A row with a single field adds its name and then throws before adding the
			// description. The two lists end one entry apart, and later rows are not loaded.
			names.Add (strings[0]);
			descriptions.Add (strings[1]);
		}
	}

	/// <summary>
	/// Keeps only the first field of each row; a row's position becomes its index for
	/// GetLevelMessage.
	/// </summary>
	void LoadDialogue (string list, List<string> names)
	{
		// Used only for the level message resources. Fields after the first are ignored, so a row
		// with extra columns still loads.
		List<List<string>> dialogueText = CSVParser.parseCSV (list, ';');
		for (int i = 0; i < dialogueText.Count; i++) {
			List<string> strings = dialogueText[i];
			// Row i becomes index i. Row 0 is stored even though GetLevelInfo reads from index 1
			// upward.
			names.Add (strings[0]);
		}
	}

	/// <summary>
	/// This getter and the others like it read GameLanguage at call time and pass one key to
	/// GetTextFromKey, so a missing row gives null rather than an exception.
	/// </summary>
	public string GetNoneTxt(){
		return GetTextFromKey (selectedLanguage.GameLanguage, none);
	}

	public string GetStarTxt(){
		return GetTextFromKey (selectedLanguage.GameLanguage, starText);
	}

	/// <summary>
	/// The trailing space lets callers append a number directly, e.g. "Round" becomes "Round " then
	/// "Round 3". A missing key gives just " ".
	/// </summary>
	public string GetRound(){
		// The empty initial value is replaced on the next line, so only the lookup result and the
		// appended space reach the caller.
		string roundStr = string.Empty;
		roundStr = GetTextFromKey (selectedLanguage.GameLanguage, round);
		return roundStr += " ";
	}

	public string GetOnText(){
		return GetTextFromKey (selectedLanguage.GameLanguage, on);
	}

	public string GetOffText(){
		return GetTextFromKey (selectedLanguage.GameLanguage, off);
	}

	/// <summary>
	/// The menu caption getters differ only in the key they pass; adding a menu needs a key field
	/// here and a matching uiList_Text row.
	/// </summary>
	public string GetDojoUpgradeMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, upgradeMenuText);
	}

	public string GetDojoWordMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, wordMenuText);
	}

	public string GetDojoProfileMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, profileMenuText);
	}

	public string GetDojoStarMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, starMenuText);
	}

	public string GetDojoArenaMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, arenaMenuText);
	}

	public string GetDojoCharMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, charMenuText);
	}

	public string GetDojoCoinsMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, coinsMenuText);
	}

	public string GetDojoMenuText() {
		return GetTextFromKey (selectedLanguage.GameLanguage, dojoMenuText);
	}

	/// <summary>
	/// Both branches are identical because GetTextFromKey already picks the language.
	/// </summary>
	public void InsufficientFundsText(Text title, Text description)
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			title.text = GetTextFromKey(selectedLanguage.GameLanguage, Title_Funds);
			description.text = GetTextFromKey(selectedLanguage.GameLanguage, Description_Funds);
		} else {
			title.text = GetTextFromKey(selectedLanguage.GameLanguage, Title_Funds);
			description.text = GetTextFromKey(selectedLanguage.GameLanguage, Description_Funds);
		}
	}

	/// <summary>
	/// Same shape as InsufficientFundsText, using the Title_NA and Description_NA keys. Both Text
	/// arguments are written through .text directly, so neither may be null.
	/// </summary>
	public void UnavailableText(Text title, Text description)
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			title.text = GetTextFromKey(selectedLanguage.GameLanguage, Title_NA);
			description.text = GetTextFromKey(selectedLanguage.GameLanguage, Description_NA);
		} else {
			title.text = GetTextFromKey(selectedLanguage.GameLanguage, Title_NA);
			description.text = GetTextFromKey(selectedLanguage.GameLanguage, Description_NA);
		}
	}

	/// <summary>
	/// Writes the fixed strings declared near the top, not dictionary keys. Only this method and
	/// AchievementsText use them.
	/// </summary>
	public void LeaderboardText(Text title, Text description)
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			title.text = Title_leaderboard_French;
			description.text = Description_leaderboard_French;
		} else {
			title.text = Title_leaderboard; 
			description.text = Description_leaderboard;
		}
	}

	/// <summary>
	/// Same pattern as LeaderboardText, with the achievement string pair.
	/// </summary>
	public void AchievementsText(Text title, Text description)
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			title.text = Title_achievements_French;
			description.text = Description_achievements_French;
		} else {
			title.text = Title_achievements; 
			description.text = Description_achievements;
		}
	}
		
	/// <summary>
	/// The level, coin, no-powerup and none-unlocked labels all go through the dictionary lookup
	/// and follow the current language.
	/// </summary>
	public string GetLevelText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, LevelText);
	}

	public string GetCoinText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, CoinText);
	}

	public string GetNoPowerupText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, NoPowerup);
	}
		
	public string GetNoneUnlockedText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, NoneUnlocked);
	}

	/// <summary>
	/// Returns a resource name for the caller to parse, not the list itself. The choice is made at
	/// call time, so it follows language changes that Start's lists do not.
	/// </summary>
	public string GetWordList()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  ninjaWordList_French;
		} else {
			return ninjaWordList; 
		}
	}

	public string GetStarList()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  ninjaStarList_French;
		} else {
			return ninjaStarList; 
		}
	}

	public string GetArenaList()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  ninjaArenaList_French;
		} else {
			return ninjaArenaList;
		}
	}

	public string GetCharacterList()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  ninjaCharacterList_French;
		} else {
			return ninjaCharacterList;
		}
	}

	public string GetAccessoryList()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  ninjaAccessoryList_French;
		} else {
			return ninjaAccessoryList;
		}
	}

	public string GetUpgradeList()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  ninjaUpgradeList_French;
		} else {
			return ninjaUpgradeList; 
		}
	}

	/// <summary>
	/// The mission pair is the only resource name here with a "Missions/" prefix, and callers
	/// receive it exactly as written.
	/// </summary>
	public string GetMissionsList()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  ninjaMissionList_French;
		} else {
			return ninjaMissionList; 
		}
	}	

	/// <summary>
	/// This getter and the three after it return fixed strings directly, with no dictionary lookup.
	/// </summary>
	public string GetFacebookLoginText()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  FacebookLogin_French;
		} else {
			return FacebookLogin; 
		}
	}

	public string GetSteamLeaderboardText()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  steamleaderboard_French;
		} else {
			return steamleaderboard; 
		}
	}

	public string GetFacebookNotLoggedText()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  FacebookNotLogged_French;
		} else {
			return FacebookNotLogged;
		}
	}

	public string GetFacebookShareText()
	{
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  FacebookOnShare_French;
		} else {
			return FacebookOnShare;
		}
	}

	/// <summary>
	/// Uses the OnnTitle and onnDescription keys through the normal dictionary lookup.
	/// </summary>
	public string GetTitleText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, OnnTitle);
	}

	public string GetDescriptionText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, onnDescription);
	}

	/// <summary>
	/// The index is used directly, with no bounds check; level must be below the number of rows
	/// loaded for the current language.
	/// </summary>
	public string GetLevelMessage(int level)
	{
		// Level 0 is a valid index here, though GetLevelInfo never reads it. For example, level 3
		// returns the fourth row of the active language's list.
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			return  LevelMsg_FR[level];
		} else {
			return LevelMsg_EN[level];
		}
	}
		
	/// <summary>
	/// Builds a new array on each call. Entries hold level numbers 1 to 16, and each takes its
	/// message from the matching index of the level message list, so index 0 is never used and at
	/// least 17 rows must be loaded. The French and English tables must stay identical apart from
	/// the message source.
	/// </summary>
	public LevelDataInfo[] GetLevelInfo()
	{
		// Entry n reads message index n. For example, the fifth entry is level 5 and reads
		// LevelMsg_FR[5], the sixth row loaded. The third number is always level × 1000 (level 7
		// gets 7000). The second number goes 50, then 250 for levels 2–4, 500 for 5–9, 1000 for
		// 10–14, 1500 for 15 and 2000 for 16.
		if (selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			// Level 10 is the only entry with a second character set, and level 16 passes None or
			// none for every reward argument, keeping only its message.
			LevelDataInfo[] levelArray = {
				new LevelDataInfo (1,50,1000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.WrestlerMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.TopHat, CharacterManager.AcccessoryType.Aviators, ArenaSettingManager.Arena.none, LevelMsg_FR[1]),
				new LevelDataInfo (2, 250,2000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.MuiTaiFemale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.Fez, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[2]),
				new LevelDataInfo (3, 250,3000, UpgradesManager.Upgrade.PowerUp4, CharacterManager.CharacterType.MuiTaiFemale02, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.GagaGlass, CharacterManager.AcccessoryType.TruckerHat, ArenaSettingManager.Arena.none, LevelMsg_FR[3]),
				new LevelDataInfo (4, 250,4000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.WrestlerMale02, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.RetroGlass, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[4]),
				new LevelDataInfo (5, 500,5000, UpgradesManager.Upgrade.PowerUp1, CharacterManager.CharacterType.PunkMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.alleyWay, LevelMsg_FR[5]),
				new LevelDataInfo (6, 500,6000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Robot01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.PoliceHat, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[6]),
				new LevelDataInfo (7, 500,7000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.WrestlerMale03, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.ConstrHat, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[7]),
				new LevelDataInfo (8, 500,8000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.KFuFemale02, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.PotterGlass, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[8]),
				new LevelDataInfo (9, 500,9000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.MonkMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.SillyGlass, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[9]),
				new LevelDataInfo (10, 1000, 10000, UpgradesManager.Upgrade.PowerUp2, CharacterManager.CharacterType.WushuFemale01, CharacterManager.CharacterType.MonkMale02	
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.wrestlingRing, LevelMsg_FR[10]),
				new LevelDataInfo (11, 1000, 11000, UpgradesManager.Upgrade.None , CharacterManager.CharacterType.KarateMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.SailorHat, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[11]),
				new LevelDataInfo (12, 1000, 12000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Skeleton01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.LaserEyes, CharacterManager.AcccessoryType.PandaHat, ArenaSettingManager.Arena.none, LevelMsg_FR[12]),
				new LevelDataInfo (13, 1000, 13000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Troll01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[13]),
				new LevelDataInfo (14, 1000, 14000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Alien01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.WizHat, CharacterManager.AcccessoryType.CowboyHat, ArenaSettingManager.Arena.none, LevelMsg_FR[14]),
				new LevelDataInfo (15, 1500, 15000, UpgradesManager.Upgrade.PowerUp3, CharacterManager.CharacterType.CFu01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.MonitorHead, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.zenGarden, LevelMsg_FR[15]),
				new LevelDataInfo (16, 2000, 16000, UpgradesManager.Upgrade.None , CharacterManager.CharacterType.None, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_FR[16]),
			};
			return levelArray;
		} else {
			// The whole array is built in one initializer, so a short LevelMsg_EN throws before
			// any entry is returned rather than yielding a partial table.
			LevelDataInfo[] levelArray = {
				new LevelDataInfo (1,50,1000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.WrestlerMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.TopHat, CharacterManager.AcccessoryType.Aviators, ArenaSettingManager.Arena.none, LevelMsg_EN[1]),
				new LevelDataInfo (2, 250,2000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.MuiTaiFemale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.Fez, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[2]),
				new LevelDataInfo (3, 250,3000, UpgradesManager.Upgrade.PowerUp4, CharacterManager.CharacterType.MuiTaiFemale02, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.GagaGlass, CharacterManager.AcccessoryType.TruckerHat, ArenaSettingManager.Arena.none, LevelMsg_EN[3]),
				new LevelDataInfo (4, 250,4000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.WrestlerMale02, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.RetroGlass, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[4]),
				new LevelDataInfo (5, 500,5000, UpgradesManager.Upgrade.PowerUp1, CharacterManager.CharacterType.PunkMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.alleyWay, LevelMsg_EN[5]),
				new LevelDataInfo (6, 500,6000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Robot01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.PoliceHat, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[6]),
				new LevelDataInfo (7, 500,7000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.WrestlerMale03, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.ConstrHat, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[7]),
				new LevelDataInfo (8, 500,8000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.KFuFemale02, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.PotterGlass, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[8]),
				new LevelDataInfo (9, 500,9000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.MonkMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.SillyGlass, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[9]),
				new LevelDataInfo (10, 1000, 10000, UpgradesManager.Upgrade.PowerUp2, CharacterManager.CharacterType.WushuFemale01, CharacterManager.CharacterType.MonkMale02	
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.wrestlingRing, LevelMsg_EN[10]),
				new LevelDataInfo (11, 1000, 11000, UpgradesManager.Upgrade.None , CharacterManager.CharacterType.KarateMale01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.SailorHat, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[11]),
				new LevelDataInfo (12, 1000, 12000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Skeleton01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.LaserEyes, CharacterManager.AcccessoryType.PandaHat, ArenaSettingManager.Arena.none, LevelMsg_EN[12]),
				new LevelDataInfo (13, 1000, 13000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Troll01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[13]),
				new LevelDataInfo (14, 1000, 14000, UpgradesManager.Upgrade.None, CharacterManager.CharacterType.Alien01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.WizHat, CharacterManager.AcccessoryType.CowboyHat, ArenaSettingManager.Arena.none, LevelMsg_EN[14]),
				new LevelDataInfo (15, 1500, 15000, UpgradesManager.Upgrade.PowerUp3, CharacterManager.CharacterType.CFu01, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.MonitorHead, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.zenGarden, LevelMsg_EN[15]),
				new LevelDataInfo (16, 2000, 16000, UpgradesManager.Upgrade.None , CharacterManager.CharacterType.None, CharacterManager.CharacterType.None
					, CharacterManager.AcccessoryType.None, CharacterManager.AcccessoryType.None, ArenaSettingManager.Arena.none, LevelMsg_EN[16]),
			};
			return levelArray;
		}
	}

	/// <summary>
	/// Like the other keyed getters, returns null if the row is missing from uiList_Text.
	/// </summary>
	public string GetPurchaseSuccessText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, successTxt);
	}

	public string GetPurchaseFailText()
	{
		return GetTextFromKey (selectedLanguage.GameLanguage, failTxt);
	}
}
