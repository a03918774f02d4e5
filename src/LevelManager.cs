/*
 * Tracks the player's level and turns XP and accuracy into rewards. Start loads the per-level
 * table from DialogueUI. CheckXPLevel compares XpManager's XP with the threshold for the current
 * level. UpdateLevel then resets XP, awards that entry's coins, raises the level, fills and slides
 * in the level panel, calls NinjasUI.UpdateGamePaused, saves and reports to analytics. The index
 * field is scratch state that each lookup rewrites.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    [Header("Managers")]
    [SerializeField] NinjasUI ninjasUI;
    [SerializeField] CharacterManager characterManager;
    [SerializeField] ArenaSettingManager arenaManager;
    [SerializeField] UpgradesManager upgradeManager;
    [SerializeField] XpManager xpManager;
    [SerializeField] CoinsManager coinsManager;
    [SerializeField] Player player;
    [SerializeField] DialogueUI dialogueUI;
    [SerializeField] NinjaStarManager ninjaStarManager;
    [SerializeField] AudioItem levelAudioItem;
    [SerializeField] AudioManager audioManager;
    [SerializeField] SaveGameManager saveGameManager;
    [SerializeField] NinjasUnityAnalyticsManager analyticsManager;

    [Header("Level Up Items")]
    [SerializeField] LevelPanel levelPanel;

    /// <summary>
    /// Public and static, so every level clamp in this class reads this value. CheckXPLevel stops
    /// level-ups once CurrLevel reaches it.
    /// </summary>
    public static int MAX_LEVEL = 15;

    private int index = 0;
    private int intLevel = 0;
    public LevelDataInfo[] levelInfo;

    int currLevel = 0;
    int maxLevel = 15;

    // object despawn effect
    float despawnTime = 2.0f;

    private Vector3 levelUpLocation = new Vector3(0, 0.5f, 0);

    public int CurrLevel
    {
        set
        {
            currLevel = value;
        }

        get
        {
            return currLevel;
        }
    }

    void Start()
    {
        // Replaces whatever the Inspector held in the public array, so lookups made before Start
        // read that older array.
        levelInfo = dialogueUI.GetLevelInfo();

        Debug.Log("LevelManager :: current level is " + CurrLevel + " with required xp of " + GetXPtoNextLevel());
    }

    //returns a number for the current index for the user based upon thier level 
    private int GetLevelIndex() {
        
        // Levels from MAX_LEVEL up all use entry MAX_LEVEL, so levelInfo must have at least MAX_LEVEL + 1 entries.
        if (CurrLevel < MAX_LEVEL)
        {
            index = CurrLevel;
        }
        else
        {
            index = MAX_LEVEL;
        }
        
        return index;
    }

    
    public int GetXPtoNextLevel() {
        index = GetLevelIndex();
        LevelDataInfo levelDataTemp = levelInfo[index];
        // Because the level is clamped, every level from 15 upward returns the same threshold.
        return levelDataTemp.GetXPtoLevel(index);
    }

    public bool CheckXPLevel() {
        int xpToNextLevel = GetXPtoNextLevel();

        // Without the level check, at MAX_LEVEL the clamped lookup would still give a threshold,
        // and this would keep returning true whenever XP met it.
        if (xpToNextLevel <= xpManager.PlayerXPs && CurrLevel < MAX_LEVEL) {
            return true;
        }

        return false;
    }

    // Determins the amount of stars a player gets based off how many ninjas they have defeated
    public int DetermineStarsReward (int ninjasDefeated) {
        // One star for every five ninjas defeated (one when none were), doubled while the star
        // doubler is active.
        int starsToReturn = 1;

        // Determines the amount of stars reward
        if (ninjasDefeated != 0)
        {
            // ninjasDefeated / 5 is integer division, so the value is floored before Mathf.Round
            // sees it. For example 7 gives 1, 12 gives 2, and 1 to 4 give 0. With the doubler, 12
            // becomes 4.
            int numToRoundTo = (int)(Mathf.Round (ninjasDefeated / 5));
            starsToReturn = numToRoundTo;
        }

        if (ninjaStarManager.NinjaStarDoubler) {
            starsToReturn *= 2;
        }
        Debug.Log ("LevelManager :: Player ninja stars reward is " + starsToReturn + " for ninjas defeated of " + ninjasDefeated);
        
        return starsToReturn;
    }

    // Determines the amount of coins when the player levels up
    public int DetermineCoinReward (float accuracy) {
        int coinsToReturn = 0;

        // Determines the amount of coin reward
        if (accuracy >= 80.0f && accuracy <= 100.0f) { 
            coinsToReturn = 250;
        } else if (accuracy < 80.0f && accuracy >= 60.0f) {
            coinsToReturn = 200;
        } else if (accuracy < 60.0f && accuracy >= 40.0f) {
            coinsToReturn = 150;
        } else if (accuracy < 40.0f && accuracy >= 20.0f) {
            coinsToReturn = 100;
        } else {
            coinsToReturn = 50;
        }

        if (coinsManager.CoinDoubler) {
            coinsToReturn *= 2;
        }
        Debug.Log ("LevelManager :: Player coins reward is " + coinsToReturn + " for accuracy of " + accuracy);

        return coinsToReturn;
    }

    // Determines the amount of xp when the player levels up
    public int DetermineXpReward (float accuracy) {
        int xpToReturn = 0;

        // Determines the amount of xp reward
        if (accuracy >= 80.0f && accuracy <= 100.0f) { 
            xpToReturn = 50;
        } else if (accuracy < 80.0f && accuracy >= 60.0f) {
            xpToReturn = 40;
        } else if (accuracy < 60.0f && accuracy >= 40.0f) {
            xpToReturn = 30;
        } else if (accuracy < 40.0f && accuracy >= 20.0f) {
            xpToReturn = 20;
        } else {
            xpToReturn = 10;
        }
        Debug.Log ("LevelManager :: Player xp reward is " + xpToReturn + " for accuracy of " + accuracy);

        return xpToReturn;
    }
    
    public void UpdateLevel () {

        SpawnLevelUpParticle ();

        // The threshold is read before CurrLevel is raised, so XpManager is reset against the
        // level just completed.
        int nextLevelXP = GetXPtoNextLevel();
        xpManager.ResetXPLevel (nextLevelXP);

        index = GetLevelIndex (); 
        // The coin reward, unlocks and message all come from the entry for the level being left,
        // because the increment only happens afterwards.
        LevelDataInfo levelDataTemp = levelInfo[index];

        int rewardCoin = levelDataTemp.GetRewardCoin(index);
        coinsManager.AddPlayerCoins (rewardCoin);

        UpgradesManager.Upgrade rewardPowerUp = levelDataTemp.GetRewardPowerUp (index);

        CharacterManager.CharacterType unlockChar1 = levelDataTemp.GetUnlockChar1 (index);
        CharacterManager.CharacterType unlockChar2 = levelDataTemp.GetUnlockChar2 (index);
        CharacterManager.AcccessoryType unlockAccs1 = levelDataTemp.GetUnlockAccs1 (index);
        CharacterManager.AcccessoryType unlockAccs2 = levelDataTemp.GetUnlockAccs2 (index);
        ArenaSettingManager.Arena unlockArena = levelDataTemp.GetUnlockArena (index);

        string message = levelDataTemp.GetMessage (index);

        // The panel and the save below see the new level. Moving this earlier would take the
        // rewards from the next table entry.
        CurrLevel += 1;
        levelPanel.UpdateLevelText (CurrLevel, rewardCoin.ToString(), GetUpgradeName(rewardPowerUp),
            characterManager.GetCharacterName(unlockChar1), characterManager.GetCharacterName(unlockChar2), 
            characterManager.GetAccessoryName(unlockAccs1), characterManager.GetAccessoryName(unlockAccs2),
            arenaManager.GetArenaName(unlockArena), message);

        Debug.Log ("LevelManager :: current level is now " + CurrLevel);

        levelPanel.SlidePanelIn ();

        ninjasUI.UpdateGamePaused ();
        saveGameManager.SaveGameState ();
        analyticsManager.OnLevelUp ();
    }

    private string GetUpgradeName (UpgradesManager.Upgrade _upgrade) {
		// Searches the upgrade buttons one by one by type. When none matches it returns null, and
		// that null is passed to the level panel as the upgrade name.
		for (int i = 0; i < upgradeManager.upgradeButtons.Count; i++) {
				GameObject go = upgradeManager.upgradeButtons[i];
				UpgradeButton ub = go.GetComponent<UpgradeButton> ();
				if (ub.UpgradeType == _upgrade) {
					return ub.Name;
				}
		}
		return null;
	}

    #region Audio And Particle Stuff
    private void SpawnLevelUpParticle () {
        player.PlayLevelUpPS();
        LevelUpSound ();
    }
    public void LevelUpSound()
    {
        Debug.Log("LevelManager :: play level up sound!");
        levelAudioItem.PlayMusicClip(audioManager.levelUpSoundClip);
    }
    #endregion

    /// <summary>
    /// Adds 100 XP and saves at once, without checking for a level-up here.
    /// </summary>
    public void DebugAddXP () {
        xpManager.DebugAddXp (100);
        saveGameManager.SaveGameState ();
    }
}
