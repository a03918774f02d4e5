/// <summary>
/// Holds the per-level unlock tables. Every table has maxLevels entries, and each entry gets the
/// same value passed to the constructor, so one instance describes a single reward set that every
/// index returns.
/// </summary>
public class LevelDataInfo
{
    private int Level;
    /// <summary>
    /// The table sizes are fixed here, before the constructor runs. Changing this after
    /// construction does not resize the arrays, so valid indexes stay 0 to 15 for the life of the
    /// object.
    /// </summary>
    public int maxLevels = 16;
    private int[] XPLevels;
    private int[] RewardCoins;
    private UpgradesManager.Upgrade[] RewardPowerUps;
    private CharacterManager.CharacterType[] UnlockChars1;
    private CharacterManager.CharacterType[] UnlockChars2;
    private CharacterManager.AcccessoryType[] UnlockAccs1;
    private CharacterManager.AcccessoryType[] UnlockAccs2;
    private ArenaSettingManager.Arena[] UnlockArenas;
    private string[] MessagesEng;
    /// <summary>
    /// The constructor never assigns MessageFr, so it stays null. No getter reads it.
    /// </summary>
    private string[] MessageFr;

    /**
     * \brief Sets the 16 levels unlock data.
     * 
     * \param level The level index.   
     * \param xpToLevel The amount of xp needed to progress.
     * \param rewardCoin The amount of coins rewarded at that level.
     * \param rewardPowerUp The reward powerup at that level.
     * \param unlockChar1 The character which is unlocked at that level.
     * \param unlockChar2 The second character which is unlocked at that level.
     * \param unlockAcc1 The accessory which is unlocked at that level.
     * \param unlockAcc2 The second accessory which is unlocked at that level.
     * \param unlockArena The arena which is unlocked at that level.
     * \param messageEng The message attached to that level.
     */
    public LevelDataInfo(int level, int xpToLevel, int rewardCoin, UpgradesManager.Upgrade rewardPowerUp, CharacterManager.CharacterType unlockChar1, CharacterManager.CharacterType unlockChar2, CharacterManager.AcccessoryType unlockAcc1, CharacterManager.AcccessoryType unlockAcc2, ArenaSettingManager.Arena unlockArena, string messageEng)
    {
        Level = level;
        
        // Every slot gets xpToLevel. For example, with xpToLevel 500, GetXPtoLevel(0) and
        // GetXPtoLevel(15) both return 500.
        XPLevels = new int[maxLevels];
        for (int i = 0; i < XPLevels.Length; i++)
        {
            XPLevels[i] = xpToLevel;
        }
        
        RewardCoins = new int[maxLevels];
        for (int i = 0; i < RewardCoins.Length; i++)
        {
            RewardCoins[i] = rewardCoin;
        }
        
        RewardPowerUps = new UpgradesManager.Upgrade[maxLevels];
        for (int i = 0; i < RewardPowerUps.Length; i++)
        {
            RewardPowerUps[i] = rewardPowerUp;
        }
        
        UnlockChars1 = new CharacterManager.CharacterType[maxLevels];
        for (int i = 0; i < UnlockChars1.Length; i++)
        {
            UnlockChars1[i] = unlockChar1;
        }
        
        UnlockChars2 = new CharacterManager.CharacterType[maxLevels];
        for (int i = 0; i < UnlockChars2.Length; i++)
        {
            UnlockChars2[i] = unlockChar2;
        }
        
        UnlockAccs1 = new CharacterManager.AcccessoryType[maxLevels];
        for (int i = 0; i < UnlockAccs1.Length; i++)
        {
            UnlockAccs1[i] = unlockAcc1;
        }
        
        UnlockAccs2 = new CharacterManager.AcccessoryType[maxLevels];
        for (int i = 0; i < UnlockAccs2.Length; i++)
        {
            UnlockAccs2[i] = unlockAcc2;
        }
        
        UnlockArenas = new ArenaSettingManager.Arena[maxLevels];
        for (int i = 0; i < UnlockArenas.Length; i++)
        {
            UnlockArenas[i] = unlockArena;
        }
        
        // Only the English message is stored. GetMessage returns the same string for every valid
        // index.
        MessagesEng = new string[maxLevels];
        for (int i = 0; i < MessagesEng.Length; i++)
        {
            MessagesEng[i] = messageEng;
        }
    }

    /**
    * \brief Gets the current level.
    *
    * \return The current level.
    */
    public int CurrLevel 
    {
        get { return Level; }
    }

    /**
    * \brief Gets all the XP levels that are needed to progress xp.
    * 
    * \return The different levels of XP.
    */
    public int[] XPLevel 
    {
        // This returns the internal array itself, so a caller that writes into it changes what
        // GetXPtoLevel returns.
        get { return XPLevels; }
    }

    /**
    * \brief Returns the XP needed to level up.
    * 
    * \param _level The level.
    * \return XP needed for level up.
    */
    public int GetXPtoLevel(int _level)
    {
        // _level must be in 0 to maxLevels - 1. Any value outside that range throws
        // IndexOutOfRangeException. The same range applies to every getter below.
        return XPLevels[_level];
    }

    /**
    * \brief Gets the reward coin at the specified level.
    * 
    * \param _level The level.
    * \return The amount of coins rewarded at that level.
    */
    public int GetRewardCoin(int _level)
    {
        return RewardCoins[_level];
    }

    /**
    * \brief Gets the reward powerups at the specified level.
    *
    * \param _level The level.
    * \return The reward powerups at the specified level.
    */
    public UpgradesManager.Upgrade GetRewardPowerUp(int _level)
    {
        return RewardPowerUps[_level];
    }

    /**
    * \brief Returns the unlocked character 1 at the specified level.
    *
    * \param _level The level.
    * \return The character 1 at the specified level.
    */
    public CharacterManager.CharacterType GetUnlockChar1(int _level)
    {
        return UnlockChars1[_level];
    }

    /**
    * \brief Returns the unlocked character 2 at the specified level.
    *
    * \param _level The level.
    * \return The character 2 at the specified level.
    */
    public CharacterManager.CharacterType GetUnlockChar2(int _level)
    {
        return UnlockChars2[_level];
    }

    /**
    * \brief Returns the unlocked accessory 1 at the provided level.
    *
    * \param _level The level.
    * \return The accessory 1 at the specified level.
    */
    public CharacterManager.AcccessoryType GetUnlockAccs1(int _level)
    {
        return UnlockAccs1[_level];
    }

    /**
    * \brief Returns the unlocked accessory 2 at the provided level.
    *
    * \param _level The level.
    * \return The accessory 2 at the specified level.
    */
    public CharacterManager.AcccessoryType GetUnlockAccs2(int _level)
    {
        return UnlockAccs2[_level];
    }

    /**
    * \brief Returns the unlocked arena at the specified level.
    *
    * \param _level The level.
    * \return The arena at the specified level.
    */
    public ArenaSettingManager.Arena GetUnlockArena(int _level)
    {
        return UnlockArenas[_level];
    }

    /**
     * \brief Returns the message located at the needed level.
     * 
     * \param _level The specified level for the message.
     * \return The message at the level.
     */
    public string GetMessage(int _level)
    {
        return MessagesEng[_level];
    }
}
