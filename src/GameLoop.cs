/*
 * Runs the typing battle. In the main menu it forwards scroll and rotate requests to the menu UI
 * each frame. In play it counts down the round timer and feeds typed characters to an
 * InputChecker; a full match or a trap request resolves the current opponent and passes focus to
 * the other ninja. Two ninja slots, left and right, spawn in turn on a timer, and their words get
 * longer as time runs out. changeGameState only sets the state and a one-shot flag, and the next
 * Update runs the win or lose wrap-up: stats, missions, game-over panel, analytics and save. Pause
 * freezes the in-play branch and is forwarded to both ninjas and the player.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameLoop : MonoBehaviour
{
    public static float FLOOR_HEIGHT = 0;

    [SerializeField] NinjasUI ninjasUI;
    [SerializeField] ArenaSettingManager arenaSettingManager;

    [SerializeField] AudioManager audioManager;
    [SerializeField] private MusicManager musicManager;

    [SerializeField] private CharacterManager characterManager;

    [SerializeField] private CoinsManager coinsManager;
    [SerializeField] private UpgradesManager upgradeManager;
    [SerializeField] private NinjaStarManager ninjaStarManager;
    [SerializeField] private MissionsManager missionsManager;
    [SerializeField] private WordListsManager wordListsManager;

    [SerializeField] private GameOverPanel gameOverPanel;
    [SerializeField] private TimeUpPanel timeUpPanel;
    [SerializeField] private GameObject GUIInGame;

    [SerializeField] private LevelManager levelManager;
    [SerializeField] private SaveGameManager saveGameManager;

    [SerializeField] private NinjasUnityAnalyticsManager analyticsManager;

    [SerializeField] private SelectedLanguage selectedLanguage;

    [SerializeField] private OnScreenKeyboard onScreenKeyboard;


    [Header("Audio")]
    [SerializeField] private AudioItem GameAudioItem;
    [SerializeField] private AudioItem wordAudioItem;
    /// <summary>
    /// One-shot flags raised by changeGameState when entering GameOverWin or GameOverLose. Update
    /// runs the end-of-round wrap-up while the flag is true and then clears it, so staying in that
    /// state does not repeat rewards, stats or saves.
    /// </summary>
    private bool gameoverwin;
    private bool gameoverlose;

    public enum eGameState { MainMenu, GameLoop, GameOverWin, GameOverLose};
    /// <summary>
    /// The values double as indexes into ninjas, ninjaWordLabels and ninjaSpawns. NINJA_NULL (-1)
    /// means no opponent is targeted and must be checked before indexing.
    /// </summary>
    enum eNinjas {NINJA_NULL = -1, NINJA_LEFT = 0, NINJA_RIGHT = 1}; // left spawns first.

    /// <summary>
    /// Update reads this to pick which branch runs each frame; it is only assigned in
    /// changeGameState.
    /// </summary>
    eGameState currentGameState;

    [Header("All Ninjas stuff is in [Left, Right] index order.")]
    [SerializeField] private Ninja[] ninjas;
    [SerializeField] private Text[] ninjaWordLabels;
    [SerializeField] private Transform[] ninjaSpawns;

    // LEFT NINJA then RIGHT NINJA
    [SerializeField] private Player thePlayer;
    [SerializeField] private GUIWrangler theGUIWrangler;

    [Header("Game Configuration")]
    [Tooltip("The duration of each game round (in seconds)")]
    [SerializeField] private float roundLength = 60f; // Total length of game Round in Seconds.
    /// <summary>
    /// Remaining-time thresholds computed in Start and compared with gameTimer by CheckWordSize to
    /// choose the word-list size tier.
    /// </summary>
    private float switchMediumListTime;
    private float switchLargeListTime;

    /// <summary>
    /// The ninja whose word the input checker is matched against. The first spawn sets it, and
    /// getNewOpponent and SwitchOpponentButton move it.
    /// </summary>
    eNinjas currentOpponent = eNinjas.NINJA_NULL;
    eNinjas ninjaSlotToSpawn; // whose turn is next to spawn? alternates between left and right.

    /// <summary>
    /// prepareNewGameRound loads this into spawnCounter as the delay before the first spawn of a
    /// round; spawnInterval is the wait after each later spawn.
    /// </summary>
    float firstSpawnInterval = 0.8f;
    float spawnInterval = 2f;
    float spawnCounter = 0f;
    /// <summary>
    /// Gate for the next spawn. It is cleared when a ninja spawns and set again only once
    /// spawnCounter has run out with more than 5 s left in the round.
    /// </summary>
    bool canSpawnNinja = true;

    float despawnTime = 1f;
    float _despawnTime = 1f;

    float PSTransform_y = 2.5f;
    float psDespawnTime = 0.5f;

    SimpleWordManager wordManager;
    /// <summary>
    /// Tier chosen by CheckWordSize just before each word is drawn.
    /// </summary>
    SimpleWordManager.wordListSizes currentSize;
    InputChecker inputChecker;

    /// <summary>
    /// Characters from the on-screen keyboard collected by KeyboardInput between frames; Update
    /// hands the whole buffer to the input checker and then empties it.
    /// </summary>
    private string keyboardInput = string.Empty;

    // Tracking and display values
    private float gameTimer; // How much time left in the round?

    //Round Number - GameOverPanel
    public int roundNumber { get; set; }

    // Whether or not paused
    private bool pause;
    public eGameState getCurrGameState { 
        get 
        {
            return currentGameState; 
        } 
    }

    SimpleWordManager.wordListSizes GetCurrentSize
    {
        get
        {
            return currentSize;
        }
    }

    /// <summary>
    /// True between PauseGame and ContinueGame. While set, Update skips the whole in-play branch,
    /// so the timer, input, spawning and opponent changes all freeze.
    /// </summary>
    public bool Pause
    {
        get
        {
            return pause;
        }
    }

    // Secret stats that we should grab from GameLoop
    // Round Data
    private int bestWordStreak;
    /// <summary>
    /// Best run of consecutive defeated words in the current round. Update raises it,
    /// ResetStatsforNextRound zeroes it, and the game-over panel shows it.
    /// </summary>
    public int BestWordStreak
    {
        get
        {
            return bestWordStreak;
        }
        set
        {
            bestWordStreak = value;
        }
    }
    private float overallAccuracy;
    /// <summary>
    /// Running accuracy carried across rounds; GetRoundAccuracy changes it only when a round scores
    /// above zero.
    /// </summary>
    public float OverallAccuracy {
        get {
            return overallAccuracy;
        }
        set {
            overallAccuracy = value;
        }
    }
    private int roundNumberStreak;
    /// <summary>
    /// Highest round number reached. CheckStats raises it using the round number as already updated
    /// for the round that just ended.
    /// </summary>
    public int RoundNumberStreak 
    {
        get
        { 
            return roundNumberStreak;
        }
        set
        {
            roundNumberStreak = value;
        }
    }    
    /// <summary>
    /// Per-round counters, zeroed by ResetStatsforNextRound each time a new round is prepared.
    /// </summary>
    private float roundAccuracy;
    private int wordStreak;
    private int errors;
    private int ninjasDefeated;
    private int ninjaStarsUsed;
    private int coinsEarned;
    private int ninjaAttacks;
    /// <summary>
    /// Raised through UpdateNinjaAttacksInRound during a round and added to the missions manager's
    /// survived-attacks total by CheckStats.
    /// </summary>
    public int NinjaAttacks
    {
        get
        {
            return ninjaAttacks;
        }
        set
        {
            ninjaAttacks = value;
        }

    }


    void Awake() {

        // Logs when key inspector references are missing or a per-ninja array doesn't hold exactly
        // two entries, but does not stop initialization.
        if (thePlayer == null || ninjas.Length != 2 || ninjaWordLabels.Length != 2 || ninjaSpawns.Length != 2 || theGUIWrangler == null)
        {
            Debug.LogError("GameLoop:: Key objects missing from Inspector assignments!");
        }

        initializeGame();

    }

    void Start()
    {
        // With the default 60 s round, the medium threshold is 0.67 × 60 + 5 = 45.2 s left and the
        // large threshold is 60 − 45.2 + 5 = 19.8 s left.
        switchMediumListTime = (0.67f * roundLength) + 5;
        switchLargeListTime = roundLength - switchMediumListTime + 5;
    }

    void Update()
    {
        //LandingPageScreen
        if (currentGameState == eGameState.MainMenu)
        {

            // Each frame, the menu UI's flags request rotation of the character preview or a small
            // scroll step of whichever pane is selected. The character, accessory and arena panes
            // move 0.05 per frame and the mission panes 0.03, with opposite signs for left and
            // right between the two groups.
            if (ninjasUI.turnPlayerLeft)
            {
                ninjasUI.LeftRotation();
            }

            if (ninjasUI.turnPlayerRight)
            {
                ninjasUI.RightRotation();
            }

            if (ninjasUI.MoveContentLeft && ninjasUI.CharContentSelected)
            {
                ninjasUI.CharacterContentPane(0.05f);
            }

            if (ninjasUI.MoveContentRight && ninjasUI.CharContentSelected)
            {
                ninjasUI.CharacterContentPane(-0.05f);
            }

            if (ninjasUI.MoveContentLeft && ninjasUI.AccContentSelected)
            {
                ninjasUI.AccessoryContentPane(0.05f);
            }

            if (ninjasUI.MoveContentRight && ninjasUI.AccContentSelected)
            {
                ninjasUI.AccessoryContentPane(-0.05f);
            }

            if (ninjasUI.MoveContentLeft && ninjasUI.ArenaContentSelected)
            {
                ninjasUI.ArenaContentPane(0.05f);
            }

            if (ninjasUI.MoveContentRight && ninjasUI.ArenaContentSelected)
            {
                ninjasUI.ArenaContentPane(-0.05f);
            }

            if (ninjasUI.MoveContentRight && ninjasUI.MissionBattleContentSelected)
            {
                ninjasUI.MissionBattleContentPane(0.03f);
            }

            if (ninjasUI.MoveContentLeft && ninjasUI.MissionBattleContentSelected)
            {
                ninjasUI.MissionBattleContentPane(-0.03f);
            }

            if (ninjasUI.MoveContentRight && ninjasUI.MissionDojoContentSelected)
            {
                ninjasUI.MissionDojoContentPane(0.03f);
            }

            if (ninjasUI.MoveContentLeft && ninjasUI.MissionDojoContentSelected)
            {
                ninjasUI.MissionDojoContentPane(-0.03f);
            }

            if (ninjasUI.MoveContentRight && ninjasUI.MissionOtherContentSelected)
            {
                ninjasUI.MissionOtherContentPane(0.03f);
            }

            if (ninjasUI.MoveContentLeft && ninjasUI.MissionOtherContentSelected)
            {
                ninjasUI.MissionOtherContentPane(-0.03f);
            }

            if (ninjasUI.MoveContentRight && ninjasUI.MissionCompContentSelected)
            {
                ninjasUI.MissionCompContentPane(0.03f);
            }

            if (ninjasUI.MoveContentLeft && ninjasUI.MissionCompContentSelected)
            {
                ninjasUI.MissionCompContentPane(-0.03f);
            }


        }
        //GameOverWin Panel
        else if (currentGameState == eGameState.GameOverWin)
        {

            // Win wrap-up, run once per entry. The keyboard, player and both ninjas are stopped
            // first so no more words are processed. Accuracy is then computed before CheckStats,
            // the panel and OnRoundEnd, which all read it.
            if (gameoverwin == true)
            {
                // Stop ALL Active word actions
                onScreenKeyboard.OnGameEnd();
                thePlayer.MovePlayerBackToStart();
                ninjas[0].leaveGameNow();
                ninjas[1].leaveGameNow();
                roundAccuracy = GetRoundAccuracy(errors, gameTimer, ninjasDefeated);
                // Raised before CheckStats, so after winning round 1 the number is 2 and the round
                // streak can become 2.
                roundNumber++;
                missionsManager.WinRound++;
                CheckStats();
                UpdateGameOverPanel();
                OnRoundEnd();

                if (GUIInGame.activeInHierarchy)
                {
                    GUIInGame.SetActive(false);
                }
                // The rewards screen receives this round's freshly computed accuracy and defeat
                // count.
                ninjasUI.OpenRewardsScreen(roundAccuracy, ninjasDefeated);
                saveGameManager.SaveGameState();
                // Cleared last so the wrap-up runs only once while the state stays GameOverWin.
                gameoverwin = false;

            }
        }
        //GameOverLose Panel
        else if (currentGameState == eGameState.GameOverLose)
        {

            if (gameoverlose == true)
            {
                // Stop ALL Active word actions

                thePlayer.MovePlayerBackToStart();

                onScreenKeyboard.OnGameEnd();

                ninjas[0].leaveGameNow();
                ninjas[1].leaveGameNow();

                // A loss sends the round number back to 1 before CheckStats, so the streak is
                // compared against 1 here.
                roundNumber = 1;

                // A given-up round is counted separately and gets no PowerUp2 refund. The flag is
                // cleared so the next round is not also counted as given up.
                if (ninjasUI.RoundGivenUp)
                {
                    missionsManager.GivenUpRounds++;
                    ninjasUI.RoundGivenUp = false;
                }
                else
                {
                    missionsManager.LoseRound++;
                    // PWRUP 2
                    if (upgradeManager.ActiveUpgrade == UpgradesManager.Upgrade.PowerUp2)
                    {
                        // PowerUp2 refunds one ninja star after a normal loss, or two when the
                        // star doubler is on.
                        int totalStars = 1;
                        if (ninjaStarManager.NinjaStarDoubler) { totalStars += 1; }
                        ninjaStarManager.AddPurchasedNinjaStars(totalStars);
                    }
                }

                roundAccuracy = GetRoundAccuracy(errors, gameTimer, ninjasDefeated);
                CheckStats();
                UpdateGameOverPanel();
                OnRoundEnd();
                ninjasUI.EndScreen();
                if (GUIInGame.activeInHierarchy)
                {
                    GUIInGame.SetActive(false);
                }
                // Round-end missions are checked again here, after the lose or given-up counters,
                // on top of the check inside CheckStats.
                missionsManager.CheckMissionCompletion(MissionsManager.CheckType.RoundEnd);

                GameAudioItem.PlayMusicClip(audioManager.defeatSoundClip);

                saveGameManager.SaveGameState();

                gameoverlose = false;
            }
        }

        else if (currentGameState == eGameState.GameLoop && !Pause)
        {
            // Check the win/loss conditions
            if (thePlayer.isDead()) {

                // Only sets the state and the lose flag; the wrap-up itself runs in the
                // GameOverLose branch on the next Update.
                changeGameState(eGameState.GameOverLose);
            }

            // The timer counts down only while above zero, and crossing zero switches to
            // GameOverWin, so surviving the full round is a win. The time-up panel is triggered on
            // every frame once 1.5 s or less remain, including the frame of expiry.
            if (gameTimer > 0)
            {
                gameTimer -= Time.deltaTime;
                theGUIWrangler.setRoundTimerValue(gameTimer);
                if (gameTimer <= 0) {
                    Debug.Log("Round time expired.");
                    changeGameState(eGameState.GameOverWin);
                } 
                if (gameTimer <= 1.5f)
                {
                    timeUpPanel.TriggerPanel();
                }

            }

            // A full word match and a pending trap request (set by TrapNinja) both resolve the
            // current opponent. A trap traps the ninja and counts a star used without touching the
            // streak; a match moves the player to the ninja, defeats it and extends the streak.
            if (inputChecker.wordsMatch() || inputChecker.WordMatched_Trap)
            {
                //Activate the correct word PS
                ParticleEnabler theCorrectWordPS = ninjas[(int)currentOpponent].GetCorrectWordPS();
                theCorrectWordPS.PlayPs();

                if (inputChecker.WordMatched_Trap)
                {
                    // Cleared first so one request traps one ninja only.
                    inputChecker.WordMatched_Trap = false;
                    ninjas[(int)currentOpponent].trapNinja();
                    ninjaStarsUsed++;
                }
                else
                {
                    thePlayer.moveToNinjaAtPosition(ninjas[(int)currentOpponent].transform.position.x);
                    ninjas[(int)currentOpponent].defeatNinja();

                    ninjasDefeated++;
                    wordStreak++;

                    // Example: after words matched, matched, wrong letter, matched, the streak is
                    // 1 but bestWordStreak stays 2.
                    if (wordStreak > bestWordStreak)
                    {
                        bestWordStreak = wordStreak;
                    }

                    Debug.Log("GameLoop :: Player word streak is now " + wordStreak);
                }

                // get a new opponent based on which is around.
                getNewOpponent();
                wordAudioItem.PlaySound(audioManager.wordMatchSoundClip);
                //Reset despawnTimer
                despawnTime = 0;

            }

            else
            {
                // Read the typed input from the on screen keyboard or the physical keyboard
                if (onScreenKeyboard.IsKeyboardActive())
                {
                    inputChecker.ProcessInput(keyboardInput);
                    // Emptied right after use so each key is processed once.
                    keyboardInput = string.Empty;
                }
                else
                {
                    inputChecker.ProcessInput(Input.inputString);
                }

                // A correct letter only plays a sound. A wrong one counts an error, breaks the
                // streak, plays the incorrect-word effect and flags the opponent's label.
                if (inputChecker.LetterChange())
                {
                    wordAudioItem.PlaySound(audioManager.RightLetterTypedSoundClip);
                }
                else if (inputChecker.LetterIncorrect())
                {
                    Debug.Log("GameLoop: Letter was typed incorrectly, NinjaWordLabel showing for set amount of time.");
                    errors++;
                    Debug.Log("GameLoop :: Player errors are " + errors);
                    ResetInGameWordStreak();

                    //Activate the incorrect word PS
                    ParticleEnabler theIncorrectWordPS = ninjas[(int)currentOpponent].GetIncorrectWordPS();
                    theIncorrectWordPS.PlayPs();
                    wordAudioItem.PlaySound(audioManager.WrongLetterTypedSoundClip);
                    ninjas[(int)currentOpponent].IncorrectLetter = true;
                }

                // Highlight the matched part of the current opponent's word
                if (currentOpponent != eNinjas.NINJA_NULL)
                {
                    // If the word is "shadow" and 3 letters have matched, the label shows "sha"
                    // inside the colour tag followed by plain "dow". Index 0 leaves the coloured
                    // span empty.
                    string word = ninjas[(int)currentOpponent].NinjaWord;
                    int index = inputChecker.indexOfMatchSoFar();
                    ninjaWordLabels[(int)currentOpponent].text = "<color=#18A4E2FF>" + word.Substring(0, index) + "</color>" + word.Substring(index, word.Length - index);
                }

                // Example: after a spawn at 30 s left, spawning re-opens at about 28 s left. Once
                // 5 s or less remain, it is not re-enabled, so no new ninja arrives at the end of
                // a round.
                if (spawnCounter > 0)
                {
                    spawnCounter -= Time.deltaTime;
                    if (spawnCounter <= 0 && gameTimer > 5f)
                    {
                        canSpawnNinja = true;
                    }
                }

                // The slot alternates only when a spawn happens. If the slot's ninja isn't ready,
                // canSpawnNinja stays true and the same slot is retried every frame.
                if (canSpawnNinja && ninjas[(int)ninjaSlotToSpawn].isReadyToSpawn())
                {
                    Debug.Log("GameLoop:: Spawning Ninja");
                    canSpawnNinja = false;
                    ninjas[(int)ninjaSlotToSpawn].spawn();

                    CheckWordSize();
                    string newWord = wordManager.getNextWord(GetCurrentSize);
                    Debug.Log("GameLoop :: round time is " + gameTimer + " check size is " + GetCurrentSize);
                    ninjas[(int)ninjaSlotToSpawn].assignWord(newWord);

                    // When nobody is targeted, the ninja that just appeared becomes the opponent
                    // at once. Otherwise it waits until getNewOpponent or the switch button picks
                    // it.
                    if (currentOpponent == eNinjas.NINJA_NULL)
                    {
                        currentOpponent = ninjaSlotToSpawn;
                        facePlayerToNinja(ninjaSlotToSpawn);
                        inputChecker.assignNewWord(newWord);
                        UpdateNinjaSelectedLabel();
                    }

                    if (ninjaSlotToSpawn == eNinjas.NINJA_LEFT)
                    {
                        ninjaSlotToSpawn = eNinjas.NINJA_RIGHT;
                    }
                    else
                    {
                        ninjaSlotToSpawn = eNinjas.NINJA_LEFT;
                    }

                    spawnCounter = spawnInterval;
                }
            }

            // If the targeted ninja has attacked the player, focus moves to the other ninja.
            if (currentOpponent != eNinjas.NINJA_NULL && ninjas[(int)currentOpponent].hasAttackedPlayer())
            {
                getNewOpponent();
            }
        }
    }

    public bool NinjaCanBeTrapped()
    {
        // True only while time remains, an opponent is targeted, that slot holds a ninja and its
        // CanTrapNinja agrees; every other case returns false.
        bool trapable = false;
        if (gameTimer > 0 && currentOpponent != eNinjas.NINJA_NULL) 
        {
            if (ninjas[(int)currentOpponent] != null)
            {
                if (ninjas[(int)currentOpponent].CanTrapNinja()) { trapable = true; }
            }
            else { return false; }
        }
        else 
        {
            return false; 
        }
        return trapable;
    }
    
    public float GetPlayerOverallAccuracy(float prevAccuracy, float newAccuracy)
    {
        // Equal-weight average, so each new round counts for half: 80 then 60 gives 70.
        return (prevAccuracy + newAccuracy) / 2;
    }

    private float GetRoundAccuracy(int errors, float time, int wordsTyped)
    {
        
        Debug.Log("GameLoop :: Player errors is " + errors + " with " + wordsTyped + " words timed in " + time + "s.");
        // Accuracy is the share of defeated words not offset by errors: 1 error over 4 words gives
        // (1 − 0.25) × 100 = 75, rounded to two decimals. No defeated words, or at least as many
        // errors as words, gives 0; no errors gives 100. The time argument is only logged.
        if (wordsTyped == 0)
        {
            Debug.Log("GameLoop :: wordsTyped is 0");
            return 0.0f;
        }
        else if (errors == 0)
        {
            Debug.Log("GameLoop :: errors is 0");
            float newAccuracy = 100.0f;
            if (newAccuracy != 0.0f)
            {
                OverallAccuracy = GetPlayerOverallAccuracy(OverallAccuracy, newAccuracy);
            }

            return newAccuracy;

        }
        else if (errors >= wordsTyped)
        {
            Debug.Log("GameLoop :: errors is greater than wordsTyped.");
            return 0.0f;
        }

        float decimalAccuracy = (float)errors / wordsTyped;

        float accu = (1.0f - decimalAccuracy) * 100;

        float returnedAccuracy = (float)Math.Round(accu, 2);

        Debug.Log("GameLoop :: accuray is" + returnedAccuracy);

        // A zero result leaves the running average alone. Because the average is updated as a side
        // effect, each round end calls this once.
        if (returnedAccuracy != 0.0f)
        {
            OverallAccuracy = GetPlayerOverallAccuracy(OverallAccuracy, returnedAccuracy);
        }

        return returnedAccuracy;

    }


    /**
     * Initializes the 'sub-components' that this class uses.
     * Basically seeds all the other scripts with the starting info they need to function.
     */ 
    private void initializeGame() {
        // Runs from Awake. It creates the word and input helpers and gives each ninja its label,
        // the player and its spawn position. It then enters MainMenu, which only switches gameplay
        // UI off; round setup waits until GameLoop is entered.
        wordManager = new SimpleWordManager();
        inputChecker = new InputChecker();

        currentOpponent = eNinjas.NINJA_NULL;

        ninjas[0].initialize(ninjaWordLabels[0], thePlayer, ninjaSpawns[0].position);
        ninjas[1].initialize(ninjaWordLabels[1], thePlayer, ninjaSpawns[1].position);
        thePlayer.initialize(theGUIWrangler);

        // Don't prepare the round yet, we are in the main menu state.
        changeGameState(eGameState.MainMenu);

        // The HUD shows the round number while still in the menu.
        theGUIWrangler.setRoundNumber(this.roundNumber);
    }

    /**
     * Configures the game to be in the correct state for the start of a new round.
     * */
    private void prepareNewGameRound() {
        // Word lists are reloaded from the currently chosen category and language each round, so
        // menu choices apply from the next start. The left slot always spawns first, and the input
        // checker holds an empty word until an opponent exists.
        wordManager.InitializeWordLists(wordListsManager.ChosenCategory, selectedLanguage.GameLanguage);

        // reset the player for the next round
        thePlayer.resetForNextRound();

        ninjaSlotToSpawn = eNinjas.NINJA_LEFT;
        currentOpponent = eNinjas.NINJA_NULL;
        inputChecker.assignNewWord(string.Empty);

        // The first spawn comes after 0.8 s, and the timer restarts at the full round length.
        spawnCounter = firstSpawnInterval;
        gameTimer = roundLength;

        theGUIWrangler.setRoundNumber(roundNumber);

        // PWRUP 3
        if (upgradeManager.ActiveUpgrade == UpgradesManager.Upgrade.PowerUp3)
        {
            // The hearts display starts at the PowerUp3 maximum when that upgrade is active,
            // otherwise at the normal maximum.
            theGUIWrangler.setHeartsValue(Player.MAX_HEARTS_POWERUP3);
        }
        else
        {
            theGUIWrangler.setHeartsValue(Player.MAX_HEARTS);
        }

        ninjasUI.UpdateCoinText();
        ninjasUI.UpdateStarsText();

        // Zeroes every per-round counter, the best word streak included.
        ResetStatsforNextRound();

        // any other round settings, all done here.
    }

    public void changeGameState(eGameState destinationState) {

        // Sets the state, then applies that state's entry side effects. Entering GameLoop prepares
        // a fresh round, so entering it again mid-round restarts the round. The two game-over
        // states only raise a flag, and Update does their clean-up. The SelneTraManager instance,
        // when present, is told when play starts and stops.
        currentGameState = destinationState;

        if (currentGameState == eGameState.MainMenu)
        {
            // Turn off the keyboard..
            onScreenKeyboard.OnGameEnd();

            if (GUIInGame.activeInHierarchy)
            {
                GUIInGame.SetActive(false);
            }

            thePlayer.playerMainMenuIdle();
            thePlayer.ResetPlayerBools();

            if (thePlayer.PlayerHolder != null)
            {
                // Restores the unmirrored scale, since facing the left ninja flips x to -1.
                thePlayer.PlayerHolder.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }

            if(SelneTraManager.instance != null)
            {
                SelneTraManager.instance.OnPlayStop();
            }
        }
        else if (currentGameState == eGameState.GameLoop)
        {
            // Turn on the keyboard..
            onScreenKeyboard.OnGameStart();

            prepareNewGameRound();

            thePlayer.ResetPlayerBools();

            if (GUIInGame.activeInHierarchy == false)
            {
                GUIInGame.SetActive(true);
            }

            if(SelneTraManager.instance != null)
            {
                SelneTraManager.instance.OnPlayStart();
            }
        }

        else if (currentGameState == eGameState.GameOverWin)
        {
            gameoverwin = true;

            if (SelneTraManager.instance != null)
            {
                SelneTraManager.instance.OnPlayStop();
            }
        }

        else if (currentGameState == eGameState.GameOverLose)
        {
            gameoverlose = true;

            if (SelneTraManager.instance != null)
            {
                SelneTraManager.instance.OnPlayStop();
            }
        }

    }

    #region GameStats

    private void UpdateGameOverPanel()
    { 
        // Copies the round stats to the game-over panel, with accuracy shown with a percent
        // suffix, such as 75%. roundAccuracy must already be computed.
        gameOverPanel.NinjasDefeated = ninjasDefeated;
        gameOverPanel.WordStreak = bestWordStreak;
        gameOverPanel.Accuracy = roundAccuracy.ToString() + "%";
        gameOverPanel.CoinsEarned = coinsEarned;
        LeaderboardScore(ninjasDefeated, roundAccuracy);
    }

    private void CheckStats()
    {
        // Adds this round's defeats and attacks to the missions manager's running totals, then
        // checks round-end missions. The totals are added rather than set, so this must run once
        // per wrap-up.
        if (roundNumber > RoundNumberStreak)
        {
            roundNumberStreak = roundNumber;
        }

        missionsManager.DefeatedNinjas += ninjasDefeated;
        missionsManager.AttacksSurvived += ninjaAttacks;
        missionsManager.CheckMissionCompletion(MissionsManager.CheckType.RoundEnd);
    
    }

    public void LeaderboardScore(int ninjasDefeated, float accuracy)
    {
    }

    public void UpdateCoinsEarnedInRound(int numCoins)
    {
        // Summed over the round and zeroed by ResetStatsforNextRound.
        coinsEarned += numCoins;
    }

    public void UpdateNinjaAttacksInRound()
    {
        ninjaAttacks++;
    }

    public int GetWordStreakInRound()
    {
        return wordStreak;
    }

    public void ResetInGameWordStreak()
    {
        // Called on a wrong letter; bestWordStreak is left unchanged.
        wordStreak = 0;
        Debug.Log("GameLoop :: Player word streak is now "+ wordStreak);
    }

    private void ResetStatsforNextRound()
    {
        wordStreak = 0;
        bestWordStreak = 0;
        errors = 0;
        ninjaStarsUsed = 0;
        coinsEarned = 0;
        ninjaAttacks = 0;
        ninjasDefeated = 0;
        roundAccuracy = 0f;
    }

    #endregion

    #region NinjaChanger/Attacker

    /// <summary>
    /// Used by the button to changed the current opponent to the other ninja is possible.
    /// </summary>
    public void SwitchOpponentButton()
    {

        // Does nothing when no opponent is targeted or the other ninja can't be assigned. Before
        // switching, the old opponent's label is redrawn with no highlighted letters (index 0
        // makes the coloured part empty). The input checker is then given the new ninja's word,
        // and the player turns to face it.
        if (currentOpponent != eNinjas.NINJA_NULL)
        {
            if (currentOpponent == eNinjas.NINJA_LEFT)
            {
                if (ninjas[(int)eNinjas.NINJA_RIGHT].canBeAssignedAsOpponent())
                {
                    if (ninjas[(int)currentOpponent].canBeAssignedAsOpponent())
                    {
                        string word = ninjas[(int)currentOpponent].NinjaWord;
                        int index = 0;
                        ninjaWordLabels[(int)currentOpponent].text = "<color=#18A4E2FF>" + word.Substring(0, index) + "</color>" + word.Substring(index, word.Length - index);
                    }
                    // switch to the next available ninja
                    currentOpponent = eNinjas.NINJA_RIGHT;

                    inputChecker.assignNewWord(ninjas[(int)eNinjas.NINJA_RIGHT].NinjaWord);
                    facePlayerToNinja(eNinjas.NINJA_RIGHT);
                    UpdateNinjaSelectedLabel();
                }
            }
            else if (currentOpponent == eNinjas.NINJA_RIGHT)
            {
                if (ninjas[(int)eNinjas.NINJA_LEFT].canBeAssignedAsOpponent())
                {
                    if (ninjas[(int)currentOpponent].canBeAssignedAsOpponent())
                    {
                        string word = ninjas[(int)currentOpponent].NinjaWord;
                        int index = 0;
                        ninjaWordLabels[(int)currentOpponent].text = "<color=#18A4E2FF>" + word.Substring(0, index) + "</color>" + word.Substring(index, word.Length - index);
                    }
                    // switch to the next available ninja
                    currentOpponent = eNinjas.NINJA_LEFT;

                    inputChecker.assignNewWord(ninjas[(int)eNinjas.NINJA_LEFT].NinjaWord);
                    facePlayerToNinja(eNinjas.NINJA_LEFT);
                    UpdateNinjaSelectedLabel();
                }
            }
        }
    }


    public void OnRoundEnd()
    {
        // Reports the finished round to analytics, with win or loss taken from the current state;
        // in any other state nothing is sent. It reads roundAccuracy and overallAccuracy, so it
        // must follow GetRoundAccuracy.
        if (currentGameState == eGameState.GameOverLose)
        {
            analyticsManager.OnRoundFinish(false, roundAccuracy, overallAccuracy, ninjasDefeated); 
        }
        else if (currentGameState == eGameState.GameOverWin)
        {
            analyticsManager.OnRoundFinish(true, roundAccuracy, overallAccuracy, ninjasDefeated);
        }    
    }

    /// <summary>
    /// Moves focus off the current ninja after a match or an attack by hiding its word and
    /// deselecting it. The other ninja becomes the opponent if it can be assigned. Otherwise nobody
    /// is targeted, the input checker waits, and the next spawn picks up the target. With no
    /// opponent at all, it only logs an error.
    /// </summary>
    private void getNewOpponent() {
        // Determine which opponent we should now be duking it out with
        if (currentOpponent == eNinjas.NINJA_LEFT) {
            // we are switching off this ninja
            ninjas[(int)currentOpponent].hideWord();
            ninjas[(int)currentOpponent].DeselectNinja();

            if (ninjas[(int)eNinjas.NINJA_RIGHT].canBeAssignedAsOpponent()) {
                // switch to the next available ninja
                currentOpponent = eNinjas.NINJA_RIGHT;

                inputChecker.assignNewWord(ninjas[(int)eNinjas.NINJA_RIGHT].NinjaWord);
                facePlayerToNinja(eNinjas.NINJA_RIGHT);
            }
            else {
                // no available candidates
                currentOpponent = eNinjas.NINJA_NULL;
                inputChecker.clearWordMatchToWaitForNewOpponent();
                // only branch in this method that never sets a new opponent. This method assumes there is now an opponent.
            }
        }
        else if (currentOpponent == eNinjas.NINJA_RIGHT) {
            // we are switching off this ninja
            ninjas[(int)currentOpponent].hideWord();
            ninjas[(int)currentOpponent].DeselectNinja();

            if (ninjas[(int)eNinjas.NINJA_LEFT].canBeAssignedAsOpponent()) {
                // switch to the next available ninja
                currentOpponent = eNinjas.NINJA_LEFT;

                inputChecker.assignNewWord(ninjas[(int)eNinjas.NINJA_LEFT].NinjaWord);
                facePlayerToNinja(eNinjas.NINJA_LEFT);
            }
            else {
                // no available candidates
                currentOpponent = eNinjas.NINJA_NULL;
                inputChecker.clearWordMatchToWaitForNewOpponent();
                // only branch in this method that never sets a new opponent. This method assumes there is now an opponent.
            }
        }
        else {
            Debug.LogError("GameLoop:: Got word match, but there was no opponent. This should not be possible.");
        }
        UpdateNinjaSelectedLabel();
    }

    #endregion

    #region Keyboard Methods

    public void KeyboardInput(string keyboardCharacter)
    {
        // Adds to the buffer that Update consumes; several keys pressed between frames are
        // processed together.
        keyboardInput += keyboardCharacter;
    }

    public bool CheckKeyboardInput(string keyboardCharacter)
    {
        // Passes a single character to the input checker and returns its answer; the buffer used
        // by Update is not touched.
        return inputChecker.CheckInput(keyboardCharacter);
    }

    #endregion

    #region Settings for WordSize

    private void CheckWordSize()
    {
        // With 60 s rounds: below 19.8 s left gives large words, below 45.2 s gives medium,
        // otherwise small. Players at or above the maximum level get medium words from the start.
        // The large case tests both thresholds, so it applies only below the smaller of the two.
        if (gameTimer < switchLargeListTime && gameTimer < switchMediumListTime)
        {
            currentSize = SimpleWordManager.wordListSizes.large;
        }
        else if (gameTimer < switchMediumListTime || levelManager.CurrLevel >= LevelManager.MAX_LEVEL)
        {
            currentSize = SimpleWordManager.wordListSizes.medium;
        }
        else
        {
            currentSize = SimpleWordManager.wordListSizes.small;
        }
    }

    #endregion

    #region Power Up Methods

    public void TrapNinja()
    {
        // Only sets a flag. On the next unpaused in-play frame, Update treats it like a match and
        // traps the current opponent.
        inputChecker.WordMatched_Trap = true;
    }

    public string GetCurrentLetter()
    {
        return inputChecker.GetCurrentLetter();
    }


    #endregion

    #region Game Pause/Continue Setting

    // Method to pause the current in game loop
    public void PauseGame()
    {
        // Forwards the pause to each ninja and the player before setting the flag that stops
        // Update's in-play branch.
        for (int i = 0; i < ninjas.Length; i++)
        {
            if (ninjas != null)
            {
                ninjas[i].OnGamePause();
            }
        }

        thePlayer.OnGamePause();

        // We are pausing the game
        pause = true;
    }

    // Method to continue the current game loop
    public void ContinueGame()
    {
        // only relevant for keyboard access (other input splits use diff. vars).
        // this is gated by if statements, as otherwise to stops letters from popping up on the wrong screens.
        if(onScreenKeyboard.IsKeyboardActive())
        {
            // Drops characters buffered while paused so they aren't typed into the round on
            // resume.
            keyboardInput = string.Empty;
        }

        for (int i = 0; i < ninjas.Length; i++)
        {
            if (ninjas != null)
            {
                ninjas[i].OnGameContinue();
            }
        }

        thePlayer.OnGameContinue();

        // We are continuing the game
        pause = false;
    }

    #endregion

    #region Player Movement

    /// <summary>
    /// Sets the player sprite renderer to flip, or unflip, the player transform depending on what ninja will go next..
    /// </summary>
    /// <param name="ninja"></param>
    private void facePlayerToNinja(eNinjas ninja)
    {
        // The player holder is mirrored on x (scale -1) to face the left ninja and set back to 1
        // for the right one.
        if (ninja == eNinjas.NINJA_LEFT)
        {
            thePlayer.PlayerHolder.transform.localScale = new Vector3(-1.0f,1.0f,1.0f);
        }
        else
        {
            thePlayer.PlayerHolder.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    public Vector3 GetPlayerScale()
    {
        return thePlayer.PlayerHolder.transform.localScale;
    }


    private void UpdateNinjaSelectedLabel()
    {
        // Selects the ninja whose Position matches the opponent's side and deselects the other,
        // matching by each Ninja's Position rather than its array index. With no opponent nothing
        // changes here, so getNewOpponent handles deselection when the target is lost.
        if (currentOpponent != eNinjas.NINJA_NULL)
        {
            for (int i = 0; i < ninjas.Length; i++)
            {
                if (ninjas != null && currentOpponent != eNinjas.NINJA_NULL)
                {
                    if (((currentOpponent == eNinjas.NINJA_RIGHT) && (ninjas[i].Position == Ninja.NinjaPosition.Right)) || ((currentOpponent == eNinjas.NINJA_LEFT) && (ninjas[i].Position == Ninja.NinjaPosition.Left)))
                    {
                        ninjas[i].SelectNinja();
                    }
                    else
                    {
                        ninjas[i].DeselectNinja();
                    }
                }
            }
        }

    }
    #endregion
}
