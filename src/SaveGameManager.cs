/*
 * Keeps the player's progress between sessions by copying the state of the game's managers into a
 * tree of serializable data groups and writing it with BinaryFormatter to one file in the app's
 * persistent data folder. On Awake the manager either writes a fresh default file or reads the
 * existing one, then pushes every saved value back into the managers through LoadInData.
 * SaveGameState rebuilds each data group from the live managers and overwrites the file. Reading
 * goes through a binder that accepts only types from the save data's own assembly plus
 * List<string>, and a failed read leaves the default data in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class SaveGameManager : MonoBehaviour
{
    /// <summary>
    /// Scene references assigned in the Inspector; LoadInData and SaveGameStateToFile read and
    /// write these directly, so any one they use that is left unassigned fails with a null
    /// reference during Awake or on save.
    /// </summary>
    [SerializeField] private Character character;
    [SerializeField] private CharacterManager characterManager;
    [SerializeField] private AudioManager audioManager;
    [SerializeField] private MusicManager musicManager;
    [SerializeField] private ArenaSettingManager arenaManager;
    [SerializeField] private CoinsManager coinsManager;
    [SerializeField] private LevelManager levelManager;
    [SerializeField] private XpManager xpManager;
    [SerializeField] private UpgradesManager upgradesManager;
    [SerializeField] private NinjaStarManager ninjaStarManager;
    [SerializeField] private WordListsManager wordListsManager;
    [SerializeField] private GameLoop gameloop;
    [SerializeField] private MissionsManager missionsManager;
    /// <summary>
    /// Empty until Awake builds it, and every file operation below depends on it, so nothing may
    /// call the save or load paths before Awake has run.
    /// </summary>
    string saveGameFilePath = string.Empty;
    bool startGame;
    /// <summary>
    /// The single in-memory snapshot: it starts as defaults, is replaced by the file's contents
    /// when a readable file exists, and has each of its data groups replaced by fresh objects on
    /// every save.
    /// </summary>
    private SaveStateData currSaveData;

    /// <summary>
    /// Builds the path and then creates or reads the file and applies it, so by the end of Awake
    /// the referenced managers already hold the saved or default values.
    /// </summary>
    void Awake()
    {
        // Plain concatenation with a forward slash; with a persistent data path of /data/app the
        // file becomes /data/app/ninjaSaveGameFile.dat.
        saveGameFilePath = Application.persistentDataPath + "/ninjaSaveGameFile.dat";
        CreateSaveDataFile();
    }

    #region Load

    /**
     * \brief Loads in all the saved data.
     */
    public void LoadInData()
    {
        // The arena is cleared to none before LoadArena, so the load always starts from no arena
        // rather than whichever arena was active.
        arenaManager.CurrentArena = ArenaSettingManager.Arena.none;
        arenaManager.LoadArena(currSaveData.ArenaData.Arena);

        // Same pattern as the arena: the body type is cleared to None before LoadCharacter
        // receives the saved type.
        character.CharBodyType = CharacterManager.CharacterType.None;
        character.LoadCharacter(currSaveData.CharacterData.CharacterType);
        // The three accessory slots are assigned before ReloadCurrAccessories runs, so the reload
        // sees the saved slots and not the previous ones.
        character.CharBothAccType = currSaveData.CharacterData.AccessoryBoth;
        character.CharFaceAccType = currSaveData.CharacterData.AccessoryFace;
        character.CharHeadAccType = currSaveData.CharacterData.AccessoryHead;
        character.ReloadCurrAccessories(true);

        audioManager.SFXEnabled = currSaveData.AudioData.SfxEnabled;
        // The toggle calls are inverted relative to the flag: sound enabled calls
        // SfxCrossToggleOff, and sound disabled calls SfxCrossToggleOn.
        if (audioManager.SFXEnabled)
        {
            audioManager.SfxCrossToggleOff();
        }
        else
        {
            audioManager.SfxCrossToggleOn();
        }

        musicManager.MFXEnabled = currSaveData.MusicData.MfxEnabled;
        // The flag is set before StartMusicLoop, so the loop starts with the saved music setting
        // already in place.
        musicManager.StartMusicLoop();

        coinsManager.PlayerCoins = currSaveData.CoinData.Coins;
        coinsManager.TotalCoins = currSaveData.CoinData.TotalCoins;
        coinsManager.CoinsUsedDojo = currSaveData.CoinData.CoinsUsedDojo;
        // This assigns the list reference itself, so the coins manager and the save data share one
        // List<string>, and the next save wraps that same list in a new CoinData.
        coinsManager.CoinPurchaseIDs = currSaveData.CoinData.CoinPurchaseIDs;

        // Level, XP and the active upgrade all come from the one LevelData group and are restored
        // together.
        levelManager.CurrLevel = currSaveData.LevelData.Level;
        xpManager.PlayerXPs = currSaveData.LevelData.Xp;
        upgradesManager.ActiveUpgrade = currSaveData.LevelData.CurrentUpgrade;

        ninjaStarManager.PlayerNinjaStars = currSaveData.NinjaStarData.NinjaStars;
        ninjaStarManager.StarsTotal = currSaveData.NinjaStarData.StarsTotal;
        ninjaStarManager.StarsUsed = currSaveData.NinjaStarData.StarsUsed;
        ninjaStarManager.StarPack1_NumPurchased = currSaveData.NinjaStarData.StarPack1_NumPurchased;
        ninjaStarManager.StarPack2_NumPurchased = currSaveData.NinjaStarData.StarPack2_NumPurchased;
        ninjaStarManager.StarPack3_NumPurchased = currSaveData.NinjaStarData.StarPack3_NumPurchased;
        ninjaStarManager.StarPack4_NumPurchased = currSaveData.NinjaStarData.StarPack4_NumPurchased;
        ninjaStarManager.StarPack5_NumPurchased = currSaveData.NinjaStarData.StarPack5_NumPurchased;

        // The save side passes these seventeen counters positionally to the WordListsData
        // constructor, so a word list added here must also be added there at its matching
        // position.
        wordListsManager.General1_TimesUsed = currSaveData.WordListsData.General1_TimesUsed;
        wordListsManager.PopCulture_TimesUsed = currSaveData.WordListsData.PopCulture_TimesUsed;
        wordListsManager.Sports_TimesUsed = currSaveData.WordListsData.Sports_TimesUsed;
        wordListsManager.FoodDrink_TimesUsed = currSaveData.WordListsData.FoodDrink_TimesUsed;
        wordListsManager.WorldTour_TimesUsed = currSaveData.WordListsData.WorldTour_TimesUsed;
        wordListsManager.School_TimesUsed = currSaveData.WordListsData.School_TimesUsed;
        wordListsManager.Books_TimesUsed = currSaveData.WordListsData.Books_TimesUsed;
        wordListsManager.Technology_TimesUsed = currSaveData.WordListsData.Technology_TimesUsed;
        wordListsManager.Science_TimesUsed = currSaveData.WordListsData.Science_TimesUsed;
        wordListsManager.VideoGames_TimesUsed = currSaveData.WordListsData.VideoGames_TimesUsed;
        wordListsManager.TVShows_TimesUsed = currSaveData.WordListsData.TVShows_TimesUsed;
        wordListsManager.Movies_TimesUsed = currSaveData.WordListsData.Movies_TimesUsed;
        wordListsManager.Music_TimesUsed = currSaveData.WordListsData.Music_TimesUsed;
        wordListsManager.Cartoons_TimesUsed = currSaveData.WordListsData.Cartoons_TimesUsed;
        wordListsManager.ComicBooks_TimesUsed = currSaveData.WordListsData.ComicBooks_TimesUsed;
        wordListsManager.Comedy_TimesUsed = currSaveData.WordListsData.Comedy_TimesUsed;
        wordListsManager.SciFi_TimesUsed = currSaveData.WordListsData.SciFi_TimesUsed;

        // These four game loop statistics share the MissionData_GameLoop group with the completed
        // mission ids, matching how SaveGameStateToFile builds that group.
        gameloop.OverallAccuracy = currSaveData.MissionData_GameLoop.PrevAccuracy;
        gameloop.BestWordStreak = currSaveData.MissionData_GameLoop.WordStreak;
        gameloop.RoundNumberStreak = currSaveData.MissionData_GameLoop.RoundStreak;
        gameloop.roundNumber = currSaveData.MissionData_GameLoop.RoundNumber;

        // The completed mission ids are read from the game loop group, not the mission manager
        // group, because that is where the save side stores them.
        missionsManager.MissionCompletedIds = currSaveData.MissionData_GameLoop.AchCompleted;
        missionsManager.WinRound = currSaveData.MissionData_MissionManager.RoundsWon;
        missionsManager.LoseRound = currSaveData.MissionData_MissionManager.RoundsLost;
        missionsManager.GivenUpRounds = currSaveData.MissionData_MissionManager.RoundsGivenUp;
        missionsManager.AttacksSurvived = currSaveData.MissionData_MissionManager.AttacksSurvived;
        missionsManager.DefeatedNinjas = currSaveData.MissionData_MissionManager.DefeatedNinjas;
        missionsManager.Brags = currSaveData.MissionData_MissionManager.Brags;
        missionsManager.CreditsNav = currSaveData.MissionData_MissionManager.CreditsNav;
        missionsManager.LeaderboardNav = currSaveData.MissionData_MissionManager.LeaderboardNav;
    }

    #endregion // Load

    #region Save

    /**
     * \brief Saves data to the player's device.
     */
    public void SaveGameState() //save to ninjaSave file
    {
        // Public entry point; the snapshot and the write happen in SaveGameStateToFile, and this
        // wrapper adds only the log line.
        Debug.Log("SaveGameManager :: save game called, saving game...");
        SaveGameStateToFile();
    }

    /**
     * \brief Updates all the original data points.
     */
    private void UpdatePlayerDataFromFile()
    {
        // Assigns the saved values straight onto the managers without the LoadArena,
        // LoadCharacter, ReloadCurrAccessories, audio toggle or StartMusicLoop calls that
        // LoadInData makes, so only the stored values change.
        Debug.Log("SaveGameManager :: updating player data from file.");
        character.CharBodyType = currSaveData.CharacterData.CharacterType;
        character.CharBothAccType = currSaveData.CharacterData.AccessoryBoth;
        character.CharFaceAccType = currSaveData.CharacterData.AccessoryFace;
        character.CharHeadAccType = currSaveData.CharacterData.AccessoryHead;

        audioManager.SFXEnabled = currSaveData.AudioData.SfxEnabled;
        musicManager.MFXEnabled = currSaveData.MusicData.MfxEnabled;

        // Unlike LoadInData, the arena is set by the property alone and not through LoadArena.
        arenaManager.CurrentArena = currSaveData.ArenaData.Arena;

        coinsManager.PlayerCoins = currSaveData.CoinData.Coins;
        coinsManager.TotalCoins = currSaveData.CoinData.TotalCoins;
        coinsManager.CoinsUsedDojo = currSaveData.CoinData.CoinsUsedDojo;
        coinsManager.CoinPurchaseIDs = currSaveData.CoinData.CoinPurchaseIDs;

        levelManager.CurrLevel = currSaveData.LevelData.Level;
        xpManager.PlayerXPs = currSaveData.LevelData.Xp;
        upgradesManager.ActiveUpgrade = currSaveData.LevelData.CurrentUpgrade;

        ninjaStarManager.PlayerNinjaStars = currSaveData.NinjaStarData.NinjaStars;
        ninjaStarManager.StarsTotal = currSaveData.NinjaStarData.StarsTotal;
        ninjaStarManager.StarsUsed = currSaveData.NinjaStarData.StarsUsed;
        ninjaStarManager.StarPack1_NumPurchased = currSaveData.NinjaStarData.StarPack1_NumPurchased;
        ninjaStarManager.StarPack2_NumPurchased = currSaveData.NinjaStarData.StarPack2_NumPurchased;
        ninjaStarManager.StarPack3_NumPurchased = currSaveData.NinjaStarData.StarPack3_NumPurchased;
        ninjaStarManager.StarPack4_NumPurchased = currSaveData.NinjaStarData.StarPack4_NumPurchased;
        ninjaStarManager.StarPack5_NumPurchased = currSaveData.NinjaStarData.StarPack5_NumPurchased;

        wordListsManager.General1_TimesUsed = currSaveData.WordListsData.General1_TimesUsed;
        wordListsManager.PopCulture_TimesUsed = currSaveData.WordListsData.PopCulture_TimesUsed;
        wordListsManager.Sports_TimesUsed = currSaveData.WordListsData.Sports_TimesUsed;
        wordListsManager.FoodDrink_TimesUsed = currSaveData.WordListsData.FoodDrink_TimesUsed;
        wordListsManager.WorldTour_TimesUsed = currSaveData.WordListsData.WorldTour_TimesUsed;
        wordListsManager.School_TimesUsed = currSaveData.WordListsData.School_TimesUsed;
        wordListsManager.Books_TimesUsed = currSaveData.WordListsData.Books_TimesUsed;
        wordListsManager.Technology_TimesUsed = currSaveData.WordListsData.Technology_TimesUsed;
        wordListsManager.Science_TimesUsed = currSaveData.WordListsData.Science_TimesUsed;
        wordListsManager.VideoGames_TimesUsed = currSaveData.WordListsData.VideoGames_TimesUsed;
        wordListsManager.TVShows_TimesUsed = currSaveData.WordListsData.TVShows_TimesUsed;
        wordListsManager.Movies_TimesUsed = currSaveData.WordListsData.Movies_TimesUsed;
        wordListsManager.Music_TimesUsed = currSaveData.WordListsData.Music_TimesUsed;
        wordListsManager.Cartoons_TimesUsed = currSaveData.WordListsData.Cartoons_TimesUsed;
        wordListsManager.ComicBooks_TimesUsed = currSaveData.WordListsData.ComicBooks_TimesUsed;
        wordListsManager.Comedy_TimesUsed = currSaveData.WordListsData.Comedy_TimesUsed;
        wordListsManager.SciFi_TimesUsed = currSaveData.WordListsData.SciFi_TimesUsed;

        gameloop.OverallAccuracy = currSaveData.MissionData_GameLoop.PrevAccuracy;
        gameloop.BestWordStreak = currSaveData.MissionData_GameLoop.WordStreak;
        gameloop.RoundNumberStreak = currSaveData.MissionData_GameLoop.RoundStreak;
        gameloop.roundNumber = currSaveData.MissionData_GameLoop.RoundNumber;

        missionsManager.MissionCompletedIds = currSaveData.MissionData_GameLoop.AchCompleted;
        missionsManager.WinRound = currSaveData.MissionData_MissionManager.RoundsWon;
        missionsManager.LoseRound = currSaveData.MissionData_MissionManager.RoundsLost;
        missionsManager.GivenUpRounds = currSaveData.MissionData_MissionManager.RoundsGivenUp;
        missionsManager.AttacksSurvived = currSaveData.MissionData_MissionManager.AttacksSurvived;
        missionsManager.DefeatedNinjas = currSaveData.MissionData_MissionManager.DefeatedNinjas;
        missionsManager.Brags = currSaveData.MissionData_MissionManager.Brags;
    }
    #endregion // Save

    #region Data

    /**
     * \brief Creates the save data file.
     */
    private void CreateSaveDataFile()
    {
        // Starting from defaults means a missing or unreadable file still leaves complete data for
        // LoadInData to apply.
        currSaveData = new SaveStateData();

        // dont overdrive existing keys, used for when the player updates the game
        if (!File.Exists(saveGameFilePath))
        {
            // create new data file
            BinaryFormatter bn = new BinaryFormatter();
            // This branch runs only when no file exists, so File.Create makes a new file that
            // receives the default snapshot.
            FileStream file = File.Create(saveGameFilePath);
            try
            {
                // A failure here is only logged; currSaveData still holds the defaults, and
                // LoadInData below applies them either way.
                bn.Serialize(file, currSaveData);
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to serialize. Reason: " + e.Message);
            }
            finally
            {
                // Closing in finally releases the file handle even when Serialize throws.
                file.Close();
            }
        }
        else
        {
            // Returns null when the read or the type binding fails; the defaults set above are
            // then kept and the file on disk is left alone until the next save.
            SaveStateData tempFileData = LoadGameStateFromFile();

            // The new SaveStateData is built around the loaded groups and holds the same group
            // objects, not copies of them.
            if (tempFileData != null)
            {
                // create our new save state data with current data from our file to be written into new file.
                SaveStateData newSaveStateData = new SaveStateData(tempFileData.CharacterData, tempFileData.AudioData,
                    tempFileData.MusicData, tempFileData.ArenaData, tempFileData.CoinData, tempFileData.LevelData,
                    tempFileData.NinjaStarData, tempFileData.WordListsData, tempFileData.MissionData_GameLoop,
                    tempFileData.MissionData_MissionManager);

                currSaveData = newSaveStateData;
            }
        }
        // Runs on both branches, so a first launch applies the defaults to the managers in the
        // same way a later launch applies saved data.
        LoadInData(); // load everything from our current save save state data into our players.
    }

    /**
     * \brief Saves game state to file.
     */
    private void SaveGameStateToFile()
    {
        // The data is serialized in memory first and written over the old file only when that
        // succeeds, so a failed save keeps the previous one.
        MemoryStream file = new MemoryStream();
        BinaryFormatter bn = new BinaryFormatter();
        // Each group is rebuilt from the live managers before serializing, so the file reflects
        // the current manager state rather than what was last loaded.
        currSaveData.CharacterData = new CharacterData(character.CharBodyType, character.CharBothAccType,
            character.CharFaceAccType, character.CharHeadAccType);
        currSaveData.AudioData = new AudioData(audioManager.SFXEnabled);
        currSaveData.MusicData = new MusicData(musicManager.MFXEnabled);
        currSaveData.ArenaData = new ArenaData(arenaManager.CurrentArena);
        currSaveData.CoinData = new CoinData(coinsManager.PlayerCoins, coinsManager.TotalCoins,
            coinsManager.CoinsUsedDojo, coinsManager.CoinPurchaseIDs);
        currSaveData.LevelData = new LevelData(levelManager.CurrLevel, xpManager.PlayerXPs,
            upgradesManager.ActiveUpgrade);
        currSaveData.NinjaStarData = new NinjaStarData(ninjaStarManager.PlayerNinjaStars, ninjaStarManager.StarsTotal,
            ninjaStarManager.StarsUsed, ninjaStarManager.StarPack1_NumPurchased,
            ninjaStarManager.StarPack2_NumPurchased, ninjaStarManager.StarPack3_NumPurchased,
            ninjaStarManager.StarPack4_NumPurchased, ninjaStarManager.StarPack5_NumPurchased);
        currSaveData.WordListsData = new WordListsData(wordListsManager.General1_TimesUsed,
            wordListsManager.PopCulture_TimesUsed, wordListsManager.Sports_TimesUsed,
            wordListsManager.FoodDrink_TimesUsed, wordListsManager.WorldTour_TimesUsed, wordListsManager.School_TimesUsed,
            wordListsManager.Books_TimesUsed, wordListsManager.Technology_TimesUsed, wordListsManager.Science_TimesUsed,
            wordListsManager.VideoGames_TimesUsed, wordListsManager.TVShows_TimesUsed, wordListsManager.Movies_TimesUsed,
            wordListsManager.Music_TimesUsed, wordListsManager.Cartoons_TimesUsed, wordListsManager.ComicBooks_TimesUsed,
            wordListsManager.Comedy_TimesUsed, wordListsManager.SciFi_TimesUsed);
        // The completed mission ids travel with the game loop statistics here, which is why
        // LoadInData reads them back from this group.
        currSaveData.MissionData_GameLoop = new MissionData_GameLoop(gameloop.OverallAccuracy, gameloop.BestWordStreak, gameloop.RoundNumberStreak, gameloop.roundNumber, missionsManager.MissionCompletedIds);
        currSaveData.MissionData_MissionManager = new MissionData_MissionManager(missionsManager.WinRound, missionsManager.LoseRound, missionsManager.GivenUpRounds, missionsManager.AttacksSurvived, missionsManager.DefeatedNinjas,
            missionsManager.Brags, missionsManager.CreditsNav, missionsManager.LeaderboardNav);

        try
        {
            // Serializes into the memory stream first; the byte array is written to the path only
            // after that succeeds, and WriteAllBytes replaces the whole file.
            bn.Serialize(file, currSaveData);
            File.WriteAllBytes(saveGameFilePath, file.ToArray());
        }
        catch (Exception e)
        {
            // Returning here skips the success log, and the finally block still closes the stream.
            Debug.LogError("Failed to serialize. Reason: " + e.Message);
            return;
        }
        finally
        {
            file.Close();
        }

        Debug.Log("SaveGameManager :: save game successful.");
    }

    /**
     * \brief Loads the save stats from a file.
     * 
     * \return The save state.
     */
    private SaveStateData LoadGameStateFromFile()
    {
        // Stays null when the file is missing or deserialization throws, and CreateSaveDataFile
        // treats null as having no saved data.
        SaveStateData newSave = null;
        if (File.Exists(saveGameFilePath))
        {
            // Opened with FileMode.Open, which needs an existing file, so it comes only after the
            // existence check.
            FileStream file = new FileStream(saveGameFilePath, FileMode.Open);

            try
            {
                BinaryFormatter bn = new BinaryFormatter();
                // The binder is consulted for each type named in the stream, so an unexpected type
                // stops deserialization with an exception that is caught below.
                bn.Binder = new SaveDataBinder();
                newSave = (SaveStateData)bn.Deserialize(file);
            }
            catch (Exception e)
            {
                Debug.LogError("Failed to deserialize. Reason: " + e.Message);
            }
            finally
            {
                file.Close();
            }
        }

        return newSave;
    }

    /**
     * \brief Only lets the save file bring back the game's own data types.
     */
    private sealed class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// Joins the stream's type and assembly names into one name and resolves it, accepting the
        /// type only if it lives in the same assembly as SaveStateData or is exactly
        /// List&lt;string&gt;, which CoinData needs for purchase ids.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that cannot be resolved gives null and is rejected along with any type from
            // another assembly.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || (type.Assembly != typeof(SaveStateData).Assembly && type != typeof(List<string>)))
            {
                // The exception leaves Deserialize and reaches the catch in LoadGameStateFromFile,
                // which logs it and returns null.
                throw new SerializationException("Unexpected type in save file: " + typeName);
            }
            return type;
        }
    }
    #endregion // Data
}

/// <summary>
/// Root object of the save file; BinaryFormatter writes its ten data groups, and each group class
/// is also marked Serializable so that the whole tree can be written.
/// </summary>
[Serializable]
public class SaveStateData
{
    public static SaveStateData currentGame;
    public AudioData AudioData;
    public MusicData MusicData;
    public ArenaData ArenaData;
    public CharacterData CharacterData;
    public CoinData CoinData;
    public LevelData LevelData;
    public NinjaStarData NinjaStarData;
    public WordListsData WordListsData;
    public MissionData_GameLoop MissionData_GameLoop;
    public MissionData_MissionManager MissionData_MissionManager;

    /// <summary>
    /// Used for a fresh save, with every group built by its own default constructor;
    /// BinaryFormatter does not run this constructor when reading a file, so loaded data never
    /// passes through it.
    /// </summary>
    public SaveStateData()
    {
        CharacterData = new CharacterData();
        AudioData = new AudioData();
        MusicData = new MusicData();
        ArenaData = new ArenaData();
        CoinData = new CoinData();
        LevelData = new LevelData();
        NinjaStarData = new NinjaStarData();
        WordListsData = new WordListsData();
        MissionData_GameLoop = new MissionData_GameLoop();
        MissionData_MissionManager = new MissionData_MissionManager();
    }

    /// <summary>
    /// Stores the given group references as they are, without copying.
    /// </summary>
    public SaveStateData(CharacterData characterData, AudioData audioData, MusicData musicData,
        ArenaData arenaData, CoinData coinData, LevelData levelData, NinjaStarData ninjaStarData,
        WordListsData wordListData, MissionData_GameLoop missionData_GameLoop, MissionData_MissionManager missionData_MissionManager)
    {

        CharacterData = characterData;
        AudioData = audioData;
        MusicData = musicData;
        ArenaData = arenaData;
        CoinData = coinData;
        LevelData = levelData;
        NinjaStarData = ninjaStarData;
        WordListsData = wordListData;
        MissionData_GameLoop = missionData_GameLoop;
        MissionData_MissionManager = missionData_MissionManager;

    }
}
/// <summary>
/// Holds the body type and the three accessory slots; the parameterless constructor gives the
/// starting character KFuMale01 with no accessories.
/// </summary>
[Serializable]
public class CharacterData
{
    public CharacterManager.CharacterType CharacterType;
    public CharacterManager.AcccessoryType AccessoryBoth;
    public CharacterManager.AcccessoryType AccessoryFace;
    public CharacterManager.AcccessoryType AccessoryHead;

    public CharacterData(CharacterManager.CharacterType characterType, CharacterManager.AcccessoryType accessoryBoth,
        CharacterManager.AcccessoryType accessoryFace, CharacterManager.AcccessoryType accessoryHead)
    {
        CharacterType = characterType;
        AccessoryBoth = accessoryBoth;
        AccessoryFace = accessoryFace;
        AccessoryHead = accessoryHead;
    }

    public CharacterData()
    {
        CharacterType = CharacterManager.CharacterType.KFuMale01;
        AccessoryBoth = CharacterManager.AcccessoryType.None;
        AccessoryFace = CharacterManager.AcccessoryType.None;
        AccessoryHead = CharacterManager.AcccessoryType.None;
    }
}

[Serializable]
public class AudioData
{
    /// <summary>
    /// Both the initializer and the parameterless constructor set true; when a file is read,
    /// neither runs and the stored value is used.
    /// </summary>
    public bool SfxEnabled = true;
    public AudioData(bool sfxEnabled)
    {
        SfxEnabled = sfxEnabled;
    }

    public AudioData()
    {
        SfxEnabled = true;
    }
}

[Serializable]
public class MusicData
{
    /// <summary>
    /// New saves start with music enabled, set in the parameterless constructor below.
    /// </summary>
    public bool MfxEnabled;
    public MusicData(bool mfxEnabled)
    {
        MfxEnabled = mfxEnabled;
    }

    public MusicData()
    {
        MfxEnabled = true;
    }
}

[Serializable]
public class ArenaData
{
    public ArenaSettingManager.Arena Arena;

    public ArenaData()
    {
        // New saves start in the dojoStudio arena.
        Arena = ArenaSettingManager.Arena.dojoStudio;
    }

    public ArenaData(ArenaSettingManager.Arena arena)
    {
        Arena = arena;
    }
}

[Serializable]
public class CoinData
{
    public int Coins;
    public int TotalCoins;
    public int CoinsUsedDojo;
    /// <summary>
    /// Purchase ids are kept as List&lt;string&gt;, the one type from outside the game's assembly
    /// that SaveDataBinder admits.
    /// </summary>
    public List<string> CoinPurchaseIDs;

    public CoinData()
    {
        Coins = 0;
        TotalCoins = 0;
        CoinsUsedDojo = 0;
        // A new empty list rather than null, so a fresh save hands the coins manager a non-null
        // list.
        CoinPurchaseIDs = new List<string>();
    }

    public CoinData(int coins, int totalCoins, int coinsUsedDojo, List<string> coinPurchaseIDs)
    {
        Coins = coins;
        TotalCoins = totalCoins;
        CoinsUsedDojo = coinsUsedDojo;
        CoinPurchaseIDs = coinPurchaseIDs;
    }
}

[Serializable]
public class LevelData
{
    public int Level;
    public int Xp;
    /// <summary>
    /// Saved together with the level and XP; new games start with no active upgrade.
    /// </summary>
    public UpgradesManager.Upgrade CurrentUpgrade;

    public LevelData()
    {
        Level = 0;
        Xp = 0;
        CurrentUpgrade = UpgradesManager.Upgrade.None;
    }

    public LevelData(int level, int xp, UpgradesManager.Upgrade currentUpgrade)
    {
        Level = level;
        Xp = xp;
        CurrentUpgrade = currentUpgrade;
    }
}

[Serializable]
public class NinjaStarData
{
    public int NinjaStars;
    public int StarsTotal;
    public int StarsUsed;
    public int StarPack1_NumPurchased;
    public int StarPack2_NumPurchased;
    public int StarPack3_NumPurchased;
    public int StarPack4_NumPurchased;
    public int StarPack5_NumPurchased;

    /// <summary>
    /// Every counter starts at zero for a new game.
    /// </summary>
    public NinjaStarData()
    {
        NinjaStars = 0;
        StarsTotal = 0;
        StarsUsed = 0;
        StarPack1_NumPurchased = 0;
        StarPack2_NumPurchased = 0;
        StarPack3_NumPurchased = 0;
        StarPack4_NumPurchased = 0;
        StarPack5_NumPurchased = 0;
    }

    /// <summary>
    /// The parameter order matches the field order, and SaveGameStateToFile passes the star
    /// manager's counters in that same order.
    /// </summary>
    public NinjaStarData(int ninjaStars, int starsTotal, int starsUsed, int pack1Num, int pack2Num, int pack3Num, int pack4Num, int pack5Num)
    {
        NinjaStars = ninjaStars;
        StarsTotal = starsTotal;
        StarsUsed = starsUsed;
        StarPack1_NumPurchased = pack1Num;
        StarPack2_NumPurchased = pack2Num;
        StarPack3_NumPurchased = pack3Num;
        StarPack4_NumPurchased = pack4Num;
        StarPack5_NumPurchased = pack5Num;
    }
}
