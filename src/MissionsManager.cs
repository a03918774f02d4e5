/*
 * Reads mission definitions from a semicolon-separated table and sorts each one into a list
 * according to the event that can advance it. It then turns progress checks into completions,
 * popups and rewards. LoadMissionInfo runs once at Start, and rows whose GP ID is already in
 * MissionCompletedIds go straight to missionsComplete. Other code calls CheckMissionCompletion or
 * CheckAllMissionCompletion after an event. Each open mission's current value is then recomputed
 * by CheckCurrValue, from the counters here or from the store, coin, level and ninja star
 * managers. Missions that reach their target move to missionsComplete, record their ID and grant
 * XP and coins, while LoadAllMissions and ClearAllMissions build and tear down the menu rows in
 * four holders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake stores each instance in the static Instance, so if a second one exists, the one that woke
/// last is the one other code reaches.
/// </summary>
public class MissionsManager : MonoBehaviour
{
    #region Enums
    /// <summary>
    /// Display state of a menu row; UpdateIconMissionItem reads it to choose between the completed
    /// icon and the keyword icon.
    /// </summary>
    public enum MissionItemUIState
    {
        Incomplete,
        Complete
    }

    /// <summary>
    /// Groups missions by the event that can change their progress; every value except None has its
    /// own open-mission list and its own branch in CheckMissionCompletion and CheckCurrValue.
    /// </summary>
    public enum CheckType
    {
        None,
        RoundEnd,
        Store,
        Coins,
        Share,
        Navigation,
        NinjaStar
    }

    /// <summary>
    /// Selects which holder's item list ClearMissionItems destroys and empties.
    /// </summary>
    public enum MissionItemCategory
    {
        Battle,
        Dojo,
        Other,
        Completed
    }

    /// <summary>
    /// Kind of goal named in a row's type column; the text must match a member name exactly because
    /// LoadMissionInfo converts it with Enum.Parse.
    /// </summary>
    public enum MissionType
    {
        Round,
        Brag,
        Store,
        Character,
        Accessory,
        WordList,
        CoinTotal,
        NinjaStar,
        Attack,
        DefeatNinja,
        Level,
        Upgrade,
        Navigation,
        Arena
    }
    #endregion

    #region Variables
    /// <summary>
    /// Assigned in Awake, so it is null for any caller that runs before this object has awoken.
    /// </summary>
    public static MissionsManager Instance;

    /// <summary>
    /// Scene references assigned in the Inspector; CheckCurrValue and the dojo counters read their
    /// button lists and totals directly.
    /// </summary>
    [Header("Managers")]
    [SerializeField]
    private NinjasUI ninjasUI;
    [SerializeField]
    private CharacterManager characterManager = null;
    [SerializeField]
    private Character character = null;
    [SerializeField]
    private GameLoop gameLoop = null;
    [SerializeField]
    private CoinsManager coinsManager = null;
    [SerializeField]
    private LevelManager levelManager = null;
    [SerializeField]
    private WordListsManager wordListsManager = null;
    [SerializeField]
    private UpgradesManager upgradesManager = null;
    [SerializeField]
    private ArenaSettingManager arenaManager = null;
    [SerializeField]
    private NinjaStarManager ninjaStarManager = null;
    [SerializeField]
    private XpManager xpManager = null;
    [SerializeField]
    private DialogueUI dialogueUI = null;

    /// <summary>
    /// FindDifficultyMissionItem searches MissionDiffImages by sprite name, so these sprites must
    /// keep the names that method looks for.
    /// </summary>
    [Header("Mission Menu Prefabs")]
    [SerializeField]
    private List<Sprite> MissionDiffImages = new List<Sprite>();
    [SerializeField]
    private GameObject missionItemPrefab = null;
    [SerializeField]
    private GameObject itemBattleHolder = null;
    [SerializeField]
    private GameObject itemDojoHolder = null;
    [SerializeField]
    private GameObject itemOtherHolder = null;
    [SerializeField]
    private GameObject itemCompHolder = null;
    [SerializeField]
    private GameObject itemAchPrefab = null;
    [SerializeField]
    private GameObject itemAchHolder = null;

    /// <summary>
    /// Scratch fields for the row being parsed in LoadMissionInfo; they persist between rows, so a
    /// column that fails to parse leaves the previous row's value in place.
    /// </summary>
    private MissionsManager.MissionType type;

    bool isSuccess;
    private int int_missionid;
    private int missionid;
    int int_difficulty;
    private int difficulty;
    int int_target;
    private int target;
    string itemEnum;
    string keyword;
    string title;
    string description;
    private string gpId;

    /// <summary>
    /// XP granted per completed mission by AddXPFromAchievement, paid alongside a fixed 10 coins.
    /// </summary>
    private int xpToAdd = 25;

    /// <summary>
    /// Menu rows instantiated per holder; LoadMissionItems only appends to these lists and
    /// ClearMissionItems destroys their objects and empties them.
    /// </summary>
    private List<GameObject> itemBattleList = new List<GameObject>();
    private List<GameObject> itemDojoList = new List<GameObject>();
    private List<GameObject> itemOtherList = new List<GameObject>();
    private List<GameObject> itemCompList = new List<GameObject>();
    /// <summary>
    /// Achievement popups built by CreateAchievementItem; whenever this list is non-empty at the
    /// end of CheckMissionCompletion, ShowAchievements schedules their destruction.
    /// </summary>
    public List<GameObject> achievementList = new List<GameObject>();

    /// <summary>
    /// Sprite name looked up in NinjasUI.MissionImages for rows whose state is Complete.
    /// </summary>
    private string completedIconName = "MasterAtlas_Missions_completed";

    private const float spacing = 10f;
    private const float rectSpacing = 120f;

    /// <summary>
    /// Seconds before the newest popup is destroyed; each older popup waits one second more.
    /// </summary>
    private float despawnTime = 2.5f;

    /// <summary>
    /// GP IDs of completed missions. LoadMissionInfo reads this list to mark rows complete, so any
    /// restored IDs must be in it before Start runs; CheckMissionCompletion appends to it on each
    /// completion.
    /// </summary>
    public List<string> MissionCompletedIds = new List<string>();

    // Default
    // Mathmatical
    private int winRoundStreak = 0;
    /// <summary>
    /// Event counters that CheckCurrValue returns for RoundEnd, Share and Navigation missions;
    /// other code raises them through the properties below, and progress is only re-evaluated when
    /// a completion check runs.
    /// </summary>
    private int winRound = 0;
    private int loseRound = 0;
    private int givenUpRounds = 0;
    private int attacksSurvived = 0;
    private int defeatedNinjas = 0;

    // Brag
    private int brags = 0;

    // Navigation
    private int creditsNav = 0;
    private int leaderboardNav = 0;
    // Default

    #region Mission Lists
    [SerializeField]
    private List<MissionDataInfo> missionsComplete = new List<MissionDataInfo>();

    /// <summary>
    /// Open missions per CheckType: LoadMissionInfo clears and refills these lists, and
    /// CheckMissionCompletion removes a mission from its list once the mission reaches its target.
    /// </summary>
    [SerializeField]
    // Missions that track round end events
    private List<MissionDataInfo> missionInfo_roundEnd = new List<MissionDataInfo>();
    [SerializeField]
    // Missions that track store purchase events
    private List<MissionDataInfo> missionInfo_store = new List<MissionDataInfo>();
    [SerializeField]
    // Missions that track total coins
    private List<MissionDataInfo> missionInfo_coins = new List<MissionDataInfo>();
    [SerializeField]
    // Missions that track brag share events
    private List<MissionDataInfo> missionInfo_share = new List<MissionDataInfo>();
    [SerializeField]
    // Missions that track navigation events
    private List<MissionDataInfo> missionInfo_navigation = new List<MissionDataInfo>();
    [SerializeField]
    // Missions that track when player uses a ninja star
    private List<MissionDataInfo> missionInfo_ninjaStar = new List<MissionDataInfo>();
    [SerializeField]
    // Missions that track when player gets hit
    private List<MissionDataInfo> missionInfo_onHit = new List<MissionDataInfo>();

    [HideInInspector]
    public string[] missionKeywords = new string[] { "0_battle", "1_brag", "2_store", "3_character", "4_accessory", "5_arena", "6_coin", "7_ninjaStar", "8_attack", "9_level", "10_upgrade", "11_wordList", "12_navigation", "13_lose" };
    #endregion

    /// <summary>
    /// IDs of missions completed through CheckMissionCompletion; rows that LoadMissionInfo marks as
    /// completed at startup are not added here, so this count can be lower than MissionsCompleted.
    /// </summary>
    public List<int> playerCompMissionsList = new List<int>();

    private List<string> playerUsedItems = new List<string>();
    #endregion

    #region Properties

    // Mathmatical
    public int WinRoundStreak
    {
        get { return winRoundStreak; }
        set { winRoundStreak = value; }
    }
    public int WinRound
    {
        get { return winRound; }
        set { winRound = value; }
    }
    public int LoseRound
    {
        get { return loseRound; }
        set { loseRound = value; }
    }
    public int GivenUpRounds
    {
        get { return givenUpRounds; }
        set { givenUpRounds = value; }
    }
    public int AttacksSurvived
    {
        get { return attacksSurvived; }
        set { attacksSurvived = value; }
    }
    public int DefeatedNinjas
    {
        get { return defeatedNinjas; }
        set { defeatedNinjas = value; }
    }

    // Brag
    public int Brags
    {
        get { return brags; }
        set { brags = value; }
    }

    // Navigation
    public int CreditsNav
    {
        get { return creditsNav; }
        set { creditsNav = value; }
    }
    public int LeaderboardNav
    {
        get { return leaderboardNav; }
        set { leaderboardNav = value; }
    }

    /// <summary>
    /// Counts missionsComplete, which holds both the missions loaded as completed and the ones
    /// completed during play.
    /// </summary>
    public int MissionsCompleted
    {
        get { return missionsComplete.Count; }
    }

    public int PlayerCompMissions
    {
        get { return playerCompMissionsList.Count; }
    }
    #endregion

    #region Unity Functions
    /// <summary>
    /// Unity runs every Awake before any Start in a loaded scene, so other components can reach
    /// Instance from their own Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Builds the mission lists once from the table; IDs restored into MissionCompletedIds after
    /// this point do not move already-loaded missions.
    /// </summary>
    void Start()
    {
        LoadMissionInfo();
    }
    #endregion

    // Calculates any bought dojo items
    public int CalculateDojoItemsBought()
    {
        // Counts purchased buttons across characters, arenas, accessories, word lists and
        // upgrades, skipping the two starter character types, the dojoStudio arena, the first two
        // wordListsKeywords entries and every None value; CheckCurrValue falls back to this total
        // for Store missions it does not otherwise recognise.
        int count = 0;

        for (int i = 0; i < characterManager.characterListButtons.Count; i++)
        {
            CharacterButton cb = characterManager.characterListButtons[i].GetComponent<CharacterButton>();
            if (cb.IsPurchased && cb.CharType != CharacterManager.CharacterType.KFuMale01 && cb.CharType != CharacterManager.CharacterType.KFuFemale01 && cb.CharType != CharacterManager.CharacterType.None)
            {
                count += 1;
            }
        }

        for (int i = 0; i < arenaManager.arenaListButtons.Count; i++)
        {
            ArenaButton cb = arenaManager.arenaListButtons[i].GetComponent<ArenaButton>();
            if (cb.IsPurchased && cb.Arena != ArenaSettingManager.Arena.dojoStudio && cb.Arena != ArenaSettingManager.Arena.none)
            {
                count += 1;
            }
        }

        for (int i = 0; i < characterManager.accessoryListButtons.Count; i++)
        {
            AccessoryButton cb = characterManager.accessoryListButtons[i].GetComponent<AccessoryButton>();
            if (cb.IsPurchased && cb.CharAccType != CharacterManager.AcccessoryType.None)
            {
                count += 1;
            }
        }

        for (int i = 0; i < wordListsManager.wordListButtons.Count; i++)
        {
            WordListButton cb = wordListsManager.wordListButtons[i].GetComponent<WordListButton>();
            if (cb.IsPurchased && cb.Keyword != WordListsManager.wordListsKeywords[0] && cb.Keyword != WordListsManager.wordListsKeywords[1])
            {
                count += 1;
            }
        }

        for (int i = 0; i < upgradesManager.upgradeButtons.Count; i++)
        {
            UpgradeButton cb = upgradesManager.upgradeButtons[i].GetComponent<UpgradeButton>();
            if (cb.IsPurchased && cb.UpgradeType != UpgradesManager.Upgrade.None)
            {
                count += 1;
            }
        }

        return count;
    }

    /// <summary>
    /// Applies the same exclusions as CalculateDojoItemsBought but drops the IsPurchased test, so
    /// both results count the same set of items, for example 12 bought out of 40 purchasable.
    /// </summary>
    private int CalculatePurchasableDojoItems()
    {
        int count = 0;

        for (int i = 0; i < characterManager.characterListButtons.Count; i++)
        {
            CharacterButton cb = characterManager.characterListButtons[i].GetComponent<CharacterButton>();
            if (cb.CharType != CharacterManager.CharacterType.KFuMale01 && cb.CharType != CharacterManager.CharacterType.KFuFemale01 && cb.CharType != CharacterManager.CharacterType.None)
            {
                count += 1;
            }
        }

        for (int i = 0; i < arenaManager.arenaListButtons.Count; i++)
        {
            ArenaButton cb = arenaManager.arenaListButtons[i].GetComponent<ArenaButton>();
            if (cb.Arena != ArenaSettingManager.Arena.dojoStudio && cb.Arena != ArenaSettingManager.Arena.none)
            {
                count += 1;
            }
        }

        for (int i = 0; i < characterManager.accessoryListButtons.Count; i++)
        {
            AccessoryButton cb = characterManager.accessoryListButtons[i].GetComponent<AccessoryButton>();
            if (cb.CharAccType != CharacterManager.AcccessoryType.None)
            {
                count += 1;
            }
        }

        for (int i = 0; i < wordListsManager.wordListButtons.Count; i++)
        {
            WordListButton cb = wordListsManager.wordListButtons[i].GetComponent<WordListButton>();
            if (cb.Keyword != WordListsManager.wordListsKeywords[0] && cb.Keyword != WordListsManager.wordListsKeywords[1])
            {
                count += 1;
            }
        }

        for (int i = 0; i < upgradesManager.upgradeButtons.Count; i++)
        {
            UpgradeButton cb = upgradesManager.upgradeButtons[i].GetComponent<UpgradeButton>();
            if (cb.UpgradeType != UpgradesManager.Upgrade.None)
            {
                count += 1;
            }
        }

        return count;
    }

    #region Load Mission Items
    /// <summary>
    /// Parses the missions table and fills the per-CheckType lists. Each row needs at least nine
    /// fields in this order: ID, keyword, difficulty, target, type, item text, title, description
    /// and GP ID. A type text that is not a MissionType member name makes Enum.Parse throw, which
    /// stops loading of every later row.
    /// </summary>
    private void LoadMissionInfo()
    {
        // Loads missions block
        List<List<string>> missionsList = CSVParser.parseCSV(dialogueUI.GetMissionsList(), ';');

        // Clears all missions set up before without clearing the ones completed - gets ready to repopulate
        missionInfo_roundEnd.Clear();
        missionInfo_store.Clear();
        missionInfo_coins.Clear();
        missionInfo_share.Clear();
        missionInfo_navigation.Clear();
        missionInfo_ninjaStar.Clear();
        missionInfo_onHit.Clear();

        // Loops through the missions list
        for (int j = 0; j < missionsList.Count; j++)
        {
            List<string> missionValue = missionsList[j];

            // Rows with more than 9 fields are only logged; the reads below use indexes up to 8, so
            // a row with fewer than 9 fields is logged and skipped.
            if (missionValue.Count != 9)
            {
                Debug.Log("MissionsManager :: Item list for " + missionValue[0] + " is too long or too short");
                if (missionValue.Count < 9) continue;
            }

            // Title and description are read first so the parse-failure logs below can name the
            // row.
            title = missionValue[6];
            description = missionValue[7];

            // Does checks to make sure we are actually adding data...
            // Check to make sure the data is complete and what we expect it to be

            // ID
            isSuccess = int.TryParse(missionValue[0], out int_missionid);
            // On failure only a log is written; missionid keeps the previous row's value (0 for
            // the first row), because only the scratch int_missionid is overwritten.
            if (isSuccess)
            {
                missionid = int_missionid;
            }
            else
            {
                Debug.Log("MissionsManager :: Mission ID for " + description + " is not an integer");
            }

            // Keyword - We don't check if string "has parsed" because everything is a string...
            keyword = missionValue[1];

            // Difficulty
            isSuccess = int.TryParse(missionValue[2], out int_difficulty);
            if (isSuccess)
            {
                difficulty = int_difficulty;
            }
            else
            {
                Debug.Log("MissionsManager :: Mission difficulty for " + description + " is not an integer");
            }

            // Target
            isSuccess = int.TryParse(missionValue[3], out int_target);
            if (isSuccess)
            {
                target = int_target;
            }
            else
            {
                Debug.Log("MissionsManager :: Mission target for " + description + " is not an integer");
            }

            // Type
            type = (MissionType)Enum.Parse(typeof(MissionType), missionValue[4]);

            // Item Enum - We don't check if the string "has parsed" because everything is a string...
            itemEnum = missionValue[5];

            // GP ID
            gpId = missionValue[8];

            // AcheivedState
            bool isCompleted = false;
            // A row counts as completed when its GP ID appears in MissionCompletedIds under
            // ordinal, case-sensitive string equality; an empty list skips the scan.
            if(MissionCompletedIds.Count != 0)
            {
                for(int k = 0; k < MissionCompletedIds.Count;k++)
                {
                    if(MissionCompletedIds[k] == gpId)
                    {
                        isCompleted = true;
                        break;
                    }
                }
            }

            // Create a mission info class with the data we just checked for
            MissionDataInfo mission = new MissionDataInfo(missionid,keyword,difficulty,target,type,itemEnum,title,description,isCompleted,gpId);
            // Routing uses the CheckType that MissionDataInfo reports for the mission, except that
            // completed rows go to missionsComplete whatever their type.
            CheckType checktype = mission.CheckType;

            // Add all the information to neccessary lists
            if (mission.Completed == true)
            {
                // Completed rows never enter a CheckType list, so CheckMissionCompletion never
                // evaluates them again.
                missionsComplete.Add(mission);
            }
            else if (checktype == CheckType.RoundEnd)
            {
                missionInfo_roundEnd.Add(mission);
            }
            else if (checktype == CheckType.Store)
            {
                missionInfo_store.Add(mission);
            }
            else if (checktype == CheckType.Coins)
            {
                missionInfo_coins.Add(mission);
            }
            else if (checktype == CheckType.Share)
            {
                missionInfo_share.Add(mission);
            }
            else if (checktype == CheckType.Navigation)
            {
                missionInfo_navigation.Add(mission);
            }
            else if (checktype == CheckType.NinjaStar)
            {
                missionInfo_ninjaStar.Add(mission);
            }
            else
            {
                // Rows whose CheckType has no list here, such as None, are logged and dropped, so
                // they are neither checked nor shown in the menu.
                Debug.Log("MissionsManager :: Mission CheckType for " + description + " was not found.");
            }
        }
    }

    /// <summary>
    /// Groups are checked in a fixed order (RoundEnd, Store, Coins, Share, Navigation, NinjaStar),
    /// and each group runs after the rewards from earlier groups' completions are paid; for
    /// example, the 10 coins for a RoundEnd completion have already gone to coinsManager when Coins
    /// missions read TotalCoins.
    /// </summary>
    public void CheckAllMissionCompletion()
    {
        CheckMissionCompletion(CheckType.RoundEnd);
        CheckMissionCompletion(CheckType.Store);
        CheckMissionCompletion(CheckType.Coins);
        CheckMissionCompletion(CheckType.Share);
        CheckMissionCompletion(CheckType.Navigation);
        CheckMissionCompletion(CheckType.NinjaStar);
    }

    /// <summary>
    /// Completions are checked before drawing, so a mission that has just reached its target
    /// appears in the completed holder instead of its old one. Rows are only appended, so
    /// ClearAllMissions must run first when the menu is rebuilt, or a second set of rows is added.
    /// </summary>
    public void LoadAllMissions()
    {
        CheckAllMissionCompletion();
        LoadBattleItems();
        LoadOtherItems();
        LoadDojoItems();
        LoadCompItems();
    }

    public void ClearAllMissions()
    {
        ClearMissionItems(MissionItemCategory.Battle);
        ClearMissionItems(MissionItemCategory.Dojo);
        ClearMissionItems(MissionItemCategory.Other);
        ClearMissionItems(MissionItemCategory.Completed);
    }

    /// <summary>
    /// Only one branch runs per call, and a category whose list is empty does nothing.
    /// DestroyImmediate removes the rows at once, so the holder is already empty when new rows are
    /// added in the same frame.
    /// </summary>
    private void ClearMissionItems(MissionItemCategory category)
    {
        if (itemBattleList.Count != 0 && category == MissionItemCategory.Battle)
        {
            for (int i = 0; i < itemBattleList.Count; i++)
            {
                DestroyImmediate(itemBattleList[i], true);
            }
            itemBattleList.Clear();
        }
        else if (itemDojoList.Count != 0 && category == MissionItemCategory.Dojo)
        {
            for (int i = 0; i < itemDojoList.Count; i++)
            {
                DestroyImmediate(itemDojoList[i], true);
            }
            itemDojoList.Clear();
        }
        else if (itemOtherList.Count != 0 && category == MissionItemCategory.Other)
        {
            for (int i = 0; i < itemOtherList.Count; i++)
            {
                DestroyImmediate(itemOtherList[i], true);
            }
            itemOtherList.Clear();
        }
        else if (itemCompList.Count != 0 && category == MissionItemCategory.Completed)
        {
            for (int i = 0; i < itemCompList.Count; i++)
            {
                DestroyImmediate(itemCompList[i], true);
            }
            itemCompList.Clear();
        }
    }

    /// <summary>
    /// Coins, Share, Navigation and NinjaStar missions share the Other holder; building a separate
    /// combined list means sorting it by difficulty leaves the four source lists in their load
    /// order.
    /// </summary>
    private void LoadOtherItems()
    {
        List<MissionDataInfo> combinedList = new List<MissionDataInfo>();

        for (int i = 0; i < missionInfo_coins.Count; i++)
        {
            combinedList.Add(missionInfo_coins[i]);
        }

        for (int i = 0; i < missionInfo_share.Count; i++)
        {
            combinedList.Add(missionInfo_share[i]);
        }

        for (int i = 0; i < missionInfo_navigation.Count; i++)
        {
            combinedList.Add(missionInfo_navigation[i]);
        }

        for (int i = 0; i < missionInfo_ninjaStar.Count; i++)
        {
            combinedList.Add(missionInfo_ninjaStar[i]);
        }

        LoadMissionItems(combinedList, itemOtherList, itemOtherHolder);
    }

    private void LoadBattleItems()
    {
        LoadMissionItems(missionInfo_roundEnd, itemBattleList, itemBattleHolder);
    }

    private void LoadDojoItems()
    {
        LoadMissionItems(missionInfo_store, itemDojoList, itemDojoHolder);
    }

    /// <summary>
    /// Rows in missionsComplete are all flagged Completed, so each row is drawn in its complete
    /// state with the completed icon.
    /// </summary>
    private void LoadCompItems()
    {
        LoadMissionItems(missionsComplete, itemCompList, itemCompHolder);
    }

    /// <summary>
    /// Instantiates one prefab per mission under holder and records each one in itemList. Rows step
    /// down 10 units each from y = -50, so the fourth row (i = 3) sits at y = -80.
    /// </summary>
    private void LoadMissionItems(List<MissionDataInfo> list, List<GameObject> itemList, GameObject holder)
    {
        // Sorting reorders the caller's list in place, for example missionInfo_roundEnd itself,
        // which is then the order CheckMissionCompletion walks. List.Sort is not stable, so
        // missions with equal difficulty can end up in any order relative to each other.
        list.Sort(SortByDifficulty);

        for (int i = 0; i < list.Count; i++)
        {
            // SetParent keeps world position by default, so localPosition and localScale are set
            // after reparenting to place the row inside holder.
            GameObject newItem = Instantiate(missionItemPrefab);
            newItem.transform.SetParent(holder.transform);
            newItem.transform.localPosition = new Vector3(90f, -50f + -i * (spacing), 0f);
            newItem.transform.localScale = new Vector3(1f, 1f, 1f);

            MissionItem mi = newItem.GetComponent<MissionItem>();
            mi.Description = list[i].Description;
            mi.TargetValue = list[i].Target;
            // CurrTarget is the value CheckMissionCompletion last computed; LoadAllMissions
            // refreshes it just before drawing.
            mi.CurrValue = list[i].CurrTarget;
            mi.ItemEnum = list[i].Item;
            mi.MissionType = list[i].MissionType;

            // Sets the difficulty badge; only difficulties 1, 2 and 3 have a sprite name to look
            // up.
            FindDifficultyMissionItem(list[i].Difficulty, mi);

            if (list[i].Completed == false)
            {
                mi.IncompleteState();
            }
            else if (list[i].Completed == true)
            {
                mi.CompleteState();
            }         
            // The icon is chosen from itemButtonState, so it is read after IncompleteState or
            // CompleteState has set it.
            UpdateIconMissionItem(list[i].Keyword, mi);

            newItem.SetActive(true);
            itemList.Add(newItem);
        }
    }

    /// <summary>
    /// Completed rows use completedIconName; other rows look for a sprite named
    /// "MasterAtlas_Missions_" plus the keyword, so keyword 0_battle becomes
    /// MasterAtlas_Missions_0_battle. When no sprite matches, Icon is left unassigned.
    /// </summary>
    private void UpdateIconMissionItem(string _keyword, MissionItem item)
    {
        string keyword = "MasterAtlas_Missions_" + _keyword;

        if (item.itemButtonState == MissionItemUIState.Complete)
        {
            for (int i = 0; i < ninjasUI.MissionImages.Count; i++)
            {
                if (ninjasUI.MissionImages[i].name == completedIconName)
                {
                    Sprite icon = ninjasUI.MissionImages[i];
                    item.Icon = icon;
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < ninjasUI.MissionImages.Count; i++)
            {
                if (ninjasUI.MissionImages[i].name == keyword)
                {
                    Sprite icon = ninjasUI.MissionImages[i];
                    item.Icon = icon;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Maps difficulty 1, 2 and 3 to the sprite names MissionsYY_0, MissionsYY_1 and MissionsYY_2
    /// and assigns the first sprite in MissionDiffImages with that name.
    /// </summary>
    private void FindDifficultyMissionItem(int difficulty, MissionItem item)
    {
        string name = string.Empty;

        if (difficulty == 1)
        {
            name = "MissionsYY_0";
        }
        else if (difficulty == 2)
        {
            name = "MissionsYY_1";
        }
        else if (difficulty == 3)
        {
            name = "MissionsYY_2";
        }

        for (int i = 0; i < MissionDiffImages.Count; i++)
        {
            if (MissionDiffImages[i].name == name)
            {
                Sprite diff = MissionDiffImages[i];
                item.Difficulty = diff;
                break;
            }
        }
    }

    // Sorts mission items by difficulty in ascending order
    private int SortByDifficulty(MissionDataInfo item1, MissionDataInfo item2)
    {
        // CompareTo orders lower difficulty first: comparing 1 with 3 gives a negative result, so
        // the difficulty-1 mission is placed before the difficulty-3 one.
        return item1.Difficulty.CompareTo(item2.Difficulty);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Returns the progress value for one mission, chosen first by check type and then by mission
    /// type or item text. A target below 1 skips every lookup and gives 0, which still meets a
    /// target of 0 in CheckMissionCompletion, so such a mission completes on its first check.
    /// </summary>
    private int CheckCurrValue(CheckType _checkType, MissionType _missionType, int target, string itemEnum) // This function calculates current values needed in the data set...
    {
        if (target >= 1)
        {
            if (_checkType == CheckType.RoundEnd)
            {
                if (_missionType == MissionType.Round)
                {
                    // Round missions pick their counter from the item text; "play" adds wins and
                    // losses, so 4 wins and 3 losses give 7, and given-up rounds are not included.
                    // Any other text gives 0.
                    if (itemEnum == "giveup")
                    {
                        return givenUpRounds;
                    }
                    else if (itemEnum == "win")
                    {
                        return WinRound;
                    }
                    else if (itemEnum == "lose")
                    {
                        return LoseRound;
                    }
                    else if (itemEnum == "play")
                    {
                        return WinRound + LoseRound;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else if (_missionType == MissionType.Attack)
                {
                    return AttacksSurvived;
                }
                else if (_missionType == MissionType.DefeatNinja)
                {
                    return DefeatedNinjas;
                }
                else if (_missionType == MissionType.Level)
                {
                    // Level missions compare the current level itself with the target, so a target
                    // of 5 completes once CurrLevel reaches 5.
                    return levelManager.CurrLevel;
                }
                else
                {
                    Debug.Log("MissionsManager :: CheckCurrValue returning 0 because type is " + _missionType);
                    return 0;
                }
            }
            else if (_checkType == CheckType.Store)
            {
                if (_missionType == MissionType.Character)
                {
                    // The item text must be a member name of the character type enum, or
                    // Enum.Parse throws. This check and the Arena and Accessory checks below
                    // return 1 when the named item is owned and 0 otherwise, so only a target of 1
                    // can be met.
                    CharacterManager.CharacterType keyWord = (CharacterManager.CharacterType)Enum.Parse(typeof(CharacterManager.CharacterType), itemEnum);

                    for (int i = 0; i < characterManager.characterListButtons.Count; i++)
                    {
                        CharacterButton c = characterManager.characterListButtons[i].GetComponent<CharacterButton>();
                        if (c.CharType == keyWord && c.IsPurchased == true )
                        {
                            return 1;
                        }
                    }
                    return 0;
                }
                else if (_missionType == MissionType.Arena)
                {
                    ArenaSettingManager.Arena keyWord = (ArenaSettingManager.Arena)Enum.Parse(typeof(ArenaSettingManager.Arena), itemEnum);

                    for (int i = 0; i < arenaManager.arenaListButtons.Count; i++)
                    {
                        ArenaButton c = arenaManager.arenaListButtons[i].GetComponent<ArenaButton>();
                        if (c.Arena == keyWord && c.IsPurchased == true)
                        {
                            return 1;
                        }
                    }
                    return 0;
                }
                else if (_missionType == MissionType.Accessory)
                {
                    CharacterManager.AcccessoryType keyWord = (CharacterManager.AcccessoryType)Enum.Parse(typeof(CharacterManager.AcccessoryType), itemEnum);

                    for (int i = 0; i < characterManager.accessoryListButtons.Count; i++)
                    {
                        AccessoryButton c = characterManager.accessoryListButtons[i].GetComponent<AccessoryButton>();
                        if (c.CharAccType == keyWord && c.IsPurchased == true)
                        {
                            return 1;
                        }
                    }
                    return 0;
                }
                else if (_missionType == MissionType.Upgrade)
                {
                    // Upgrade and WordList missions count every owned item of that kind, with the
                    // same exclusions as CalculateDojoItemsBought.
                    int count = 0;

                    for (int i = 0; i < upgradesManager.upgradeButtons.Count; i++)
                    {
                        UpgradeButton c = upgradesManager.upgradeButtons[i].GetComponent<UpgradeButton>();
                        if (c.IsPurchased == true && c.UpgradeType != UpgradesManager.Upgrade.None)
                        {
                            count += 1;
                        }
                    }
                    return count;
                }
                else if (_missionType == MissionType.WordList)
                {
                    int count = 0;

                    for (int i = 0; i < wordListsManager.wordListButtons.Count; i++)
                    {
                        WordListButton c = wordListsManager.wordListButtons[i].GetComponent<WordListButton>();
                        if (c.IsPurchased == true && (c.Keyword != WordListsManager.wordListsKeywords[0] && c.Keyword != WordListsManager.wordListsKeywords[1]))
                        {
                            count += 1;
                        }
                    }
                    return count;
                }
                else if (itemEnum == "allGlasses")
                {
                    int count = 0;

                    for (int i = 0; i < characterManager.accessoryListButtons.Count; i++)
                    {
                        AccessoryButton c = characterManager.accessoryListButtons[i].GetComponent<AccessoryButton>();
                        // Whether an accessory counts as glasses here, or as a hat below, is
                        // decided by Character's CheckAccessoryGlasses and
                        // CheckAccessoryPlacement.
                        if (c.IsPurchased == true && character.CheckAccessoryGlasses(c.CharAccType) == true)
                        {
                            count += 1;
                        }
                    }
                    return count;
                }
                else if (itemEnum == "allHats")
                {
                    int count = 0;

                    for (int i = 0; i < characterManager.accessoryListButtons.Count; i++)
                    {
                        AccessoryButton c = characterManager.accessoryListButtons[i].GetComponent<AccessoryButton>();
                        if (c.IsPurchased == true && character.CheckAccessoryPlacement(c.CharAccType) == CharacterManager.AccessoryPlacement.Head)
                        {
                            count += 1;
                        }
                    }
                    return count;
                }
                else if (itemEnum == "twoWrestlers" || itemEnum == "threeWrestlers")
                {
                    int count = 0;

                    for (int i = 0; i < characterManager.characterListButtons.Count; i++)
                    {
                        CharacterButton c = characterManager.characterListButtons[i].GetComponent<CharacterButton>();
                        if ((c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.WrestlerMale01) || (c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.WrestlerMale02) || (c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.WrestlerMale03))
                        {
                            count += 1;
                        }
                    }
                    return count;
                }

                else if (itemEnum == "allFemales")
                {
                    // Counts the five listed female types, including KFuFemale01, which
                    // CalculateDojoItemsBought leaves out.
                    int count = 0;

                    for (int i = 0; i < characterManager.characterListButtons.Count; i++)
                    {
                        CharacterButton c = characterManager.characterListButtons[i].GetComponent<CharacterButton>();
                        if ((c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.MuiTaiFemale01) || (c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.MuiTaiFemale02) || (c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.KFuFemale02) || (c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.WushuFemale01) || (c.IsPurchased == true && c.CharType == CharacterManager.CharacterType.KFuFemale01))
                        {
                            count += 1;
                        }
                    }
                    return count;
                }
                else
                {
                    // Any other Store mission measures progress as the total number of bought dojo
                    // items.
                    return CalculateDojoItemsBought();
                }
            }
            else if (_checkType == CheckType.Coins)
            {
                if (_missionType == MissionType.CoinTotal)
                {
                    // CoinTotal is measured against TotalCoins as it stands at the moment of the
                    // check.
                    return coinsManager.TotalCoins;
                }
                else
                {
                    Debug.Log("MissionsManager :: CheckCurrValue returning 0 because type is " + _missionType);
                    return 0;
                }
            }
            else if (_checkType == CheckType.Share)
            {
                if (_missionType == MissionType.Brag)
                {
                    return Brags;
                }
                else
                {
                    Debug.Log("MissionsManager :: CheckCurrValue returning 0 because type is " + _missionType);
                    return 0;
                }
            }
            else if (_checkType == CheckType.Navigation)
            {
                // Navigation missions are chosen by item text alone, not by mission type, using a
                // case-sensitive match.
                if (itemEnum == "Credit")
                {
                    return creditsNav;
                }
                else if (itemEnum == "Leaderboard")
                {
                    return leaderboardNav;
                }
                else
                {
                    Debug.Log("MissionsManager :: CheckCurrValue returning 0 because type " + _missionType + " with item enum " + itemEnum + " could not be identified");
                    return 0;
                }
            }
            else if (_checkType == CheckType.NinjaStar)
            {
                if (_missionType == MissionType.NinjaStar)
                {
                    // Read from ninjaStarManager.StarsUsed rather than from a counter kept in this
                    // class.
                    return ninjaStarManager.StarsUsed;
                }
                else
                {
                    Debug.Log("MissionsManager :: CheckCurrValue returning 0 because type is " + _missionType);
                    return 0;
                }
            }
            else
            {
                // After logging, this path falls through to the final return 0.
                Debug.Log("MissionsManager :: CheckCurrValue returning 0 because check type is not correct");
            }
        }
        else
        {
            Debug.Log("MissionsManager :: CheckCurrValue returning 0 because mission type is not correct");
            return 0;
        }

        return 0;
    }

    /// <summary>
    /// missionList is pointed at the field list for the check type, so removals change that field
    /// directly. For each open mission the current value is recomputed. When it reaches the target,
    /// the mission is flagged, moved to missionsComplete and its GP ID recorded, then a popup is
    /// built and the reward paid. All six branches follow the same steps.
    /// </summary>
    public void CheckMissionCompletion(CheckType checkType)
    {
        List<MissionDataInfo> missionList = new List<MissionDataInfo>();

        if (checkType == CheckType.RoundEnd)
        {
            missionList = missionInfo_roundEnd;

            for (int i = 0; i < missionList.Count; i++)
            {
                // CurrTarget is stored even when the mission stays open; the menu shows it as
                // progress.
                missionList[i].CurrTarget = CheckCurrValue(missionList[i].CheckType, missionList[i].MissionType, missionList[i].Target, missionList[i].Item);

                if (missionList[i].CurrTarget >= missionList[i].Target && missionList[i].Completed != true)
                {
                    missionList[i].Completed = true;
                    missionsComplete.Add(missionList[i]);
                    MissionCompletedIds.Add(missionList[i].GpId);
                    CreateAchievementItem(missionList[i]);
                    // Removing at i shifts the next mission into slot i, and i-- makes the loop
                    // read that slot again: with [A, B, C] and A completed, B is checked next
                    // instead of being skipped.
                    missionList.Remove(missionList[i]);
                    i--;
                    AddXPFromAchievement();
                }
            }
        }
        else if (checkType == CheckType.Store)
        {
            missionList = missionInfo_store;

            for (int i = 0; i < missionList.Count; i++)
            {
                missionList[i].CurrTarget = CheckCurrValue(missionList[i].CheckType, missionList[i].MissionType, missionList[i].Target, missionList[i].Item);

                if (missionList[i].CurrTarget >= missionList[i].Target && missionList[i].Completed != true)
                {
                    missionList[i].Completed = true;
                    missionsComplete.Add(missionList[i]);
                    MissionCompletedIds.Add(missionList[i].GpId);
                    CreateAchievementItem(missionList[i]);
                    missionList.Remove(missionList[i]);
                    i--;
                    AddXPFromAchievement();
                }
            }
        }
        else if (checkType == CheckType.Coins)
        {
            missionList = missionInfo_coins;

            for (int i = 0; i < missionList.Count; i++)
            {
                missionList[i].CurrTarget = CheckCurrValue(missionList[i].CheckType, missionList[i].MissionType, missionList[i].Target, missionList[i].Item);

                if (missionList[i].CurrTarget >= missionList[i].Target && missionList[i].Completed != true)
                {
                    missionList[i].Completed = true;
                    missionsComplete.Add(missionList[i]);
                    MissionCompletedIds.Add(missionList[i].GpId);
                    CreateAchievementItem(missionList[i]);
                    missionList.Remove(missionList[i]);
                    i--;
                    AddXPFromAchievement();
                }
            }
        }
        else if (checkType == CheckType.Navigation)
        {
            missionList = missionInfo_navigation;

            for (int i = 0; i < missionList.Count; i++)
            {
                missionList[i].CurrTarget = CheckCurrValue(missionList[i].CheckType, missionList[i].MissionType, missionList[i].Target, missionList[i].Item);

                if (missionList[i].CurrTarget >= missionList[i].Target && missionList[i].Completed != true)
                {
                    missionList[i].Completed = true;
                    missionsComplete.Add(missionList[i]);
                    MissionCompletedIds.Add(missionList[i].GpId);
                    CreateAchievementItem(missionList[i]);
                    missionList.Remove(missionList[i]);
                    i--;
                    AddXPFromAchievement();
                }
            }
        }
        else if (checkType == CheckType.NinjaStar)
        {
            missionList = missionInfo_ninjaStar;

            for (int i = 0; i < missionList.Count; i++)
            {
                missionList[i].CurrTarget = CheckCurrValue(missionList[i].CheckType, missionList[i].MissionType, missionList[i].Target, missionList[i].Item);

                if (missionList[i].CurrTarget >= missionList[i].Target && missionList[i].Completed != true)
                {
                    missionList[i].Completed = true;
                    missionsComplete.Add(missionList[i]);
                    MissionCompletedIds.Add(missionList[i].GpId);
                    CreateAchievementItem(missionList[i]);
                    missionList.Remove(missionList[i]);
                    i--;
                    AddXPFromAchievement();
                }
            }
        }
        else if (checkType == CheckType.Share)
        {
            missionList = missionInfo_share;

            for (int i = 0; i < missionList.Count; i++)
            {
                missionList[i].CurrTarget = CheckCurrValue(missionList[i].CheckType, missionList[i].MissionType, missionList[i].Target, missionList[i].Item);

                if (missionList[i].CurrTarget >= missionList[i].Target && missionList[i].Completed != true)
                {
                    missionList[i].Completed = true;
                    missionsComplete.Add(missionList[i]);
                    MissionCompletedIds.Add(missionList[i].GpId);
                    CreateAchievementItem(missionList[i]);
                    missionList.Remove(missionList[i]);
                    i--;
                    AddXPFromAchievement();
                }
            }
        }
        else if (checkType == CheckType.None)
        {
            // None and any unlisted value change nothing, but still reach the popup check below.
            Debug.Log("MissionsManager :: Missions came up as checktype of none");
        }
        else
        {
            Debug.Log("MissionsManager :: Did you forget to add a checktype to CheckMissionCompletion? (list is coming up empty)");
        }

        // Runs whenever any popup is listed, including popups from earlier calls, so those popups
        // have their destruction scheduled again.
        if (achievementList.Count != 0)
        {
            ShowAchievements();
        }
    }

    /// <summary>
    /// Records the mission ID in playerCompMissionsList and spawns a popup at a fixed local
    /// position under itemAchHolder, so several popups from one check share the same spot. It only
    /// builds the object; ShowAchievements decides when the popup goes away.
    /// </summary>
    private void CreateAchievementItem(MissionDataInfo achievementInfo)
    {
        playerCompMissionsList.Add(achievementInfo.ID);
        // Create a new achievement item
        GameObject newItem = Instantiate(itemAchPrefab);
        newItem.transform.SetParent(itemAchHolder.transform);
        newItem.transform.localPosition = new Vector3(18f, 217.5f, 0f);
        newItem.transform.localScale = new Vector3(1f, 1f, 1f);

        // Set all of its data so it shows corresponding achievement info
        AchievementItem ai = newItem.GetComponent<AchievementItem>();
        ai.Description = achievementInfo.Description;
        ai.Title = achievementInfo.Title;
        newItem.name = "AchievementItem_" + achievementInfo.Title;
        // Set active when ready to start using it
        newItem.SetActive(true);
        Debug.Log("MissionsManager :: Achievement created for " + achievementInfo.Description);
        achievementList.Add(newItem);
    }

    // Shows all achievements still active/still in the list *it creates a delay
    private void ShowAchievements()
    {
        // Walks the list from the end, so the newest popup is destroyed after despawnTime and each
        // older one a second later; with three popups they go at 2.5, 3.5 and 4.5 seconds, oldest
        // last.
        for (int i = 0; i < achievementList.Count; i++)
        {
            int lastPosition = (achievementList.Count - 1) - i;
            float delay = despawnTime + i;
            Destroy(achievementList[lastPosition], delay);
        }
    }

    /// <summary>
    /// Maps a mission type to the event group that advances it. All fourteen named MissionType
    /// members are covered, so None and the log are reached only by a value outside the named
    /// members.
    /// </summary>
    private CheckType ReturnCheckType(MissionType _type)
    {
        if (_type == MissionType.Round || _type == MissionType.Level || _type == MissionType.Attack || _type == MissionType.DefeatNinja)
        {
            return CheckType.RoundEnd;
        }
        else if (_type == MissionType.Store || _type == MissionType.Arena || _type == MissionType.WordList || _type == MissionType.Upgrade || _type == MissionType.Character || _type == MissionType.Accessory)
        {
            return CheckType.Store;
        }
        else if (_type == MissionType.CoinTotal)
        {
            return CheckType.Coins;
        }
        else if (_type == MissionType.Brag)
        {
            return CheckType.Share;
        }
        else if (_type == MissionType.Navigation)
        {
            return CheckType.Navigation;
        }
        else if (_type == MissionType.NinjaStar)
        {
            return CheckType.NinjaStar;
        }

        Debug.Log("MissionDataInfo:: Did you forget to add a mission type or type it wrong into MissionsList1.txt for item with type: " + _type);
        return CheckType.None;
    }
    #endregion

    /// <summary>
    /// Pays the fixed reward for one completion: xpToAdd XP, 25 unless changed, plus 10 coins.
    /// CheckMissionCompletion calls it once per mission completed.
    /// </summary>
    public void AddXPFromAchievement()
    {
        xpManager.AddAchievementXp(xpToAdd);
        coinsManager.AddPickupCoins(10);
    }
}
