/*
 * Runs a timed typing minigame in which two ninja slots drop in, walk toward the player and are
 * beaten by typing the word shown above each one. Update dispatches on currentGameState, and
 * ChangeState resets subState to 0, so each state handler does its one-time setup on its first
 * frame and then increments subState. During Playing, a spawn timer fills a free slot chosen
 * through nextFreeNinja, ProcessKeyboardInput advances the guess on one ninja, UpdateNinjas steps
 * each ninja's own state machine, and UpdatePlayer dashes at a finished ninja and knocks it away
 * once OnHit reports the hit. The timer reaching zero leads to Win, and health reaching zero leads
 * to Lose; both send the ninjas away, total the counters into Stats and show the end GUI.
 * FinishNinjaGame or ExitNinjaGame then enters Exit, which switches back to GameMode.GM_ChatFu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NinjasScriptDEPRECATED : GenericGameMode
{
    /// <summary>
    /// Round length in seconds. gameTimer counts down from it, and the remaining fraction gameTimer
    /// / MAX_GAME_TIME drives the spawn interval, the ninja walking speed and the word difficulty.
    /// </summary>
    public const float MAX_GAME_TIME = 45.0f;
    /// <summary>
    /// newSpawnTimer uses these as 1 + 3 * remainingFraction + 2 * Random.value, so the interval is
    /// 4 to 6 s at the start of the round and 1 to 3 s as it ends.
    /// </summary>
    public const float MIN_SPAWN_TIME = 1.0f;
    public const float SLIDING_SPAWN_TIME = 3.0f;
    public const float RAND_SPAWN_RANGE = 2.0f;

    /// <summary>
    /// A landing ninja walks at a speed interpolated from 1.5 at the start of the round to 2.5 at
    /// its end; with 30 s left it is 1.0 * (1 - 30/45) + 1.5 ≈ 1.83.
    /// </summary>
    public const float MIN_MOVE_SPEED = 1.5f;
    public const float MAX_MOVE_SPEED = 2.5f;

    /// <summary>
    /// Speed of a struck ninja along the direction away from the player; UpdatePlayer adds 8
    /// upward, so a ninja level with the player and to its right flies off at (15, 8, 0).
    /// </summary>
    public const float NINJA_ESCAPE_SPEED = 15.0f;
    public const float PLAYER_ATTACK_SPEED = 15.0f;

    public const float ATTACK_DIST = 1.8f;
    /// <summary>
    /// Distances are compared as squared magnitudes against 1.8 * 1.8 = 3.24, so no square root is
    /// needed.
    /// </summary>
    public const float ATTACK_DIST_SQR = ATTACK_DIST * ATTACK_DIST;

    /// <summary>
    /// Words handed out this round. Each spawn passes it to GetNinjaWord and appends the chosen
    /// word, and InitMode replaces it with an empty list.
    /// </summary>
    private List<string> usedWords;

    /// <summary>
    /// Always exactly two slots, so 1 - index gives the other ninja.
    /// </summary>
    private Ninja[] ninjas;
    /// <summary>
    /// Slot to spawn into next. 0 or 1 names a free slot, 2 means both are free and the slot is
    /// picked by player position, and -1 means both are occupied and nothing spawns.
    /// </summary>
    private int nextFreeNinja;

    private eGameState currentGameState;
    /// <summary>
    /// 0 on the first frame of a game state; each handler increments it after its one-time setup.
    /// </summary>
    private int subState;

    private float spawnTimer;
    private float gameTimer;

    /// <summary>
    /// Consecutive ninjas struck; OnHit resets it when the player is hit, and longestStreak keeps
    /// the highest value reached.
    /// </summary>
    private int comboStreak;
    private int longestStreak;
    private int ninjasDefeated;
    /// <summary>
    /// Index of the ninja the player is dashing at or attacking, or -1 when the player is free.
    /// </summary>
    private int attackTarget = -1;

    /// <summary>
    /// Incremented when the player starts a dash at a ninja, when a ninja's attack finishes, and
    /// when OnHit reports the player was hit. ninjasFlawless counts dashes at ninjas whose word was
    /// typed without a mistake.
    /// </summary>
    private int ninjasFinished;
    private int ninjasFlawless;

    /// <summary>
    /// Accuracy counters for the round. They are added to Stats on the first end-screen frame and
    /// then zeroed.
    /// </summary>
    private int lettersTyped;
    private int lettersCorrect;

    /// <summary>
    /// Index of the ninja whose word is being typed, or -1. Only one word is guessed at a time.
    /// </summary>
    private int currentNinjaGuessing = -1;

    private WordManager wordManager;

    private CharacterScript player;
    private int _playerHealth;
    /// <summary>
    /// Also the number of hearts the playerHealth setter walks through, so hearts needs at least
    /// max_hp entries.
    /// </summary>
    public int max_hp = 3;

    private int coinsSpawned;
    private int _coinsCollected;

    /// <summary>
    /// Zero marks it as not yet captured. The first InitMode stores the heart container's position,
    /// and every later InitMode puts the container back there.
    /// </summary>
    private Vector3 startContainerPosition = Vector3.zero;

    /// <summary>
    /// The setter refreshes the hearts: heart i is shown while i &lt; health, so health 2 with
    /// max_hp 3 shows hearts 0 and 1.
    /// </summary>
    private int playerHealth
    {
        get { return _playerHealth; }
        set {
            _playerHealth = value;
            for(int i = 0; i < max_hp; i++)
            {
                hearts[i].enabled = (i < _playerHealth);
            }
        }
    }
    /// <summary>
    /// The setter also writes the value to coinsLabel, which keeps the label in step with every
    /// change.
    /// </summary>
    private int coinsCollected
    {
        get { return _coinsCollected; }
        set {
            _coinsCollected = value;
            coinsLabel.text = _coinsCollected.ToString();
        }
    }

    public GameObject inGameGui;
    public Text word0;
    public Text word1;

    public GameObject heartContainer;
    public Image[] hearts;
    public Image[] emptyHearts;
    public Text timeLabel;
    public Text coinsLabel;

    public GameObject endGameGui;
    public GameObject winGroup;
    public GameObject loseGroup;

    public Text bestStreakLabel;
    public Text coinsEarnedLabel;
    public Text ninjasDefeatedLabel;
    public Text accuracyLabel;

    public Button leaveButton;

    public AnimationPlayer startAnimation;

    private PlayerState playerState;

    /// <summary>
    /// Game flow runs Intro, then Playing, then Win or Lose, then Exit. None does nothing.
    /// </summary>
    private enum eGameState
    {
        None,
        Intro,
        Playing,
        Win,
        Lose,
        Exit,
    }

    /// <summary>
    /// Per ninja: Spawning falls under gravity, Moving walks toward the player or pauses, Attacking
    /// waits for its attack to end, Defending has its word completed and waits for the player,
    /// Leaving waits on its smoke bomb, and Flying has been knocked away. None marks an empty slot.
    /// </summary>
    private enum NinjaState
    {
        None,
        Spawning,
        Moving,
        Attacking,
        Defending,
        Leaving,

        Flying,
    }

    /// <summary>
    /// For each target the player cycles from Idle (start the dash) to Moving (approach) to
    /// Attacking (wait for the hit) and back to Idle.
    /// </summary>
    private enum PlayerState
    {
        Idle,
        Moving,
        Attacking,
    }

    /// <summary>
    /// Set by OnHit when a ninja is struck. UpdatePlayer's Attacking step waits on it before
    /// launching the ninja.
    /// </summary>
    private bool attackHit;

    void Start()
    {
        Debug.LogError("Using deprecated class 'NinjasScript'. Use FightGameMode instead.");
        Init();
    }

    /// <summary>
    /// Resets the mode for a new round. It restores the heart container, creates both Ninja slots,
    /// starts a fresh used-word list and enters Intro with both GUIs hidden. The slots are filled
    /// in on Intro's first frame.
    /// </summary>
    public override void InitMode()
    {
        base.InitMode();

        if (startContainerPosition == Vector3.zero)
        {
            startContainerPosition = heartContainer.transform.localPosition;
        }

        heartContainer.transform.localPosition = startContainerPosition;

        player = fightManager.actors[0];

        wordManager = ManagerBase<WordManager>.GetInstance();

        // Initialize ninjas
        ninjas = new Ninja[2];
        ninjas[0] = new Ninja();
        ninjas[1] = new Ninja();

        ChangeState(eGameState.Intro);

        inGameGui.SetActive(false);
        endGameGui.SetActive(false);

        usedWords = new List<string>();

        // Counted on every entry into the mode, whether or not the round is later won.
        Stats .TotalNinjaAttacks ++;
    }

    public override void ExitMode()
    {
        base.ExitMode();
    }

    /// <summary>
    /// Dispatches one handler per frame on the current game state. A ChangeState inside a handler
    /// takes effect from the next frame.
    /// </summary>
    private void Update()
    {
        switch (currentGameState)
        {
            case eGameState.None:
                break;
            case eGameState.Intro:
                UpdateIntro();
                break;
            case eGameState.Playing:
                UpdatePlaying();
                break;
            case eGameState.Win:
                UpdateWin();
                break;
            case eGameState.Lose:
                UpdateLose();
                break;
            case eGameState.Exit:
                UpdateExit();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The first frame points the camera at the ninja area, moves the player there, loads the ninja
    /// actors, resets both slots and every counter, and starts the intro animation. Each frame
    /// after that waits for all three to finish.
    /// </summary>
    private void UpdateIntro()
    {
        if (subState == 0)
        {
            subState++;

            fightManager.ShouldShowOpponent(false);

            fightManager.PlayCameraAnimation("ToNinjas", 1.0f);
            fightManager.MovePlayerTo(FightManager.PLAYER_NINJAS, 0.25f);
            fightManager.LoadNinjas();

            fightManager.player.SetAnimMode("NinjaIdle", true);

            // Each slot is bound to its character enum, to the actor at that enum's integer value
            // in fightManager.actors, and to its own Text label, which stays hidden until the
            // ninja lands.
            ninjas[0].currState = NinjaState.None;
            ninjas[0].word = string.Empty;
            ninjas[0].guessedLetters = 0;
            ninjas[0].eChar = FightManager.Characters.C_Ninja0;
            ninjas[0].actor = fightManager.actors[(int)ninjas[0].eChar];
            ninjas[0].wordLabel = word0;
            ninjas[0].wordLabel.enabled = false;
            ninjas[0].mistake = false;
            ninjas[1].currState = NinjaState.None;
            ninjas[1].word = string.Empty;
            ninjas[1].guessedLetters = 0;
            ninjas[1].eChar = FightManager.Characters.C_Ninja1;
            ninjas[1].actor = fightManager.actors[(int)ninjas[1].eChar];
            ninjas[1].wordLabel = word1;
            ninjas[1].wordLabel.enabled = false;
            ninjas[1].mistake = false;

            // Assigning through the properties also refreshes the hearts and the coin label.
            playerHealth = max_hp;
            coinsCollected = 0;
            coinsSpawned = 0;

            ninjasDefeated = 0;
            longestStreak = 0;
            comboStreak = 0;

            ninjasFinished = 0;
            ninjasFlawless = 0;

            playerState = PlayerState.Idle;
            attackTarget = -1;

            float ninjaHeight = (ninjas[0].actor.body.transform.lossyScale.y
                              + ninjas[0].actor.head.transform.lossyScale.y);
            ninjaHeight += 0.25f;

            startAnimation.Play();
        }

        if (fightManager.GetPlayer() == null)
        {
            Debug.Log("NinjasScript:: fightManager.GetPlayer() returns null");
        }

        // Play starts only once the player has stopped moving and both the camera animation and
        // startAnimation have ended.
        if (!fightManager.GetPlayer().isMoving && !Camera.main.GetComponent<Animation>().isPlaying
            && !startAnimation.isPlaying())
        {
            ChangeState(eGameState.Playing);
        }
    }

    private void UpdatePlaying()
    {
        if (subState == 0)
        {
            // First frame of play: full timer, a spawn interval cut to a quarter, and both slots
            // free. At full time the interval is 4 to 6 s, so the first ninja arrives after 1 to
            // 1.5 s.
            gameTimer = MAX_GAME_TIME;
            newSpawnTimer();

            // First ninja should come out fast
            spawnTimer = (spawnTimer / 4.0f);

            nextFreeNinja = 2;
            Debug.Log("Ninjas now playing");

            subState++;

            inGameGui.SetActive(true);
        }

        // The new time is computed before it is stored, so the warning sound plays only on the
        // frame that crosses 5 s, for example 5.01 to 4.99.
        float l_fNewGameTime = gameTimer - Time.deltaTime;

        if (gameTimer > 5f && l_fNewGameTime <= 5f)
        {
            fightManager.PlayAudio("Ninjas/sfx_penalty_runningOutOfTime", FightManager.PLAYER_NINJAS, 1.0f);
        }
            

        // Once time runs out, the state changes to Win and both ninjas are sent away. The rest of
        // this method still runs for this frame.
        if (l_fNewGameTime <= 0)
        {
            ChangeState(eGameState.Win);

            LeaveNinja(0);
            LeaveNinja(1);
        }

        gameTimer = l_fNewGameTime;
        // The label shows whole seconds truncated toward zero, so 4.99 shows as 4.
        timeLabel.text = ((int)gameTimer).ToString();

        spawnTimer -= Time.deltaTime;
        if ((nextFreeNinja != -1) && (spawnTimer <= 0f))
        {
            // With both slots free, the slot is chosen by comparing the player's x with a tenth of
            // each start position's x. If the player is in neither band, the parity of a roll from
            // 0 to 99 decides.
            if (nextFreeNinja == 2)
            {
                float l_fCompare = 0.1f;

                if ((player.transform.localPosition.x) > (FightManager.NINJA0_START.x * l_fCompare))
                {
                    nextFreeNinja = 1;
                }
                else if ((player.transform.localPosition.x) < (FightManager.NINJA1_START.x * l_fCompare))
                {
                    nextFreeNinja = 0;
                }
                else
                {
                    int l_iRoll = (int)(Random.value * 100);
                    Debug.Log("Random value for spawn is " + l_iRoll);
                    nextFreeNinja = (l_iRoll % 2) ;
                }
            }

            int l_iOtherNinja = 1 - nextFreeNinja;
            ninjas[nextFreeNinja].currState = NinjaState.Spawning;
            ninjas[nextFreeNinja].guessedLetters = 0;
            ninjas[nextFreeNinja].mistake = false;

            // Resets the chosen slot for a new ninja, which drops from its start position under
            // gravity in UpdateNinjas.
            ninjas[nextFreeNinja].actor.ForceAnim("Fall");

            // Get new word and ensure it does not start with the letter of the
            // other ninja.
            string l_strNewWord = wordManager.GetNinjaWord(1.0f - gameTimer / MAX_GAME_TIME, usedWords);
            ninjas[nextFreeNinja].word = l_strNewWord;
            ninjas[nextFreeNinja].moveVelocity = Vector3.zero;
            ninjas[nextFreeNinja].delaying = false;

            // The label stays hidden while the ninja falls; UpdateNinjas shows it on landing.
            ninjas[nextFreeNinja].wordLabel.enabled = false;
            ninjas[nextFreeNinja].wordLabel.text = ninjas[nextFreeNinja].word;

            ninjas[nextFreeNinja].actor.transform.localPosition = (nextFreeNinja == 0) ? FightManager.NINJA0_START
                : FightManager.NINJA1_START;

            // If the other slot is empty, it becomes the next spawn slot. Otherwise both are busy
            // and spawning stops. ProcessKeyboardInput matches a first letter against ninja 0
            // before ninja 1, so words with different first letters keep the opening keystroke
            // unambiguous.
            if (ninjas[l_iOtherNinja].currState == NinjaState.None)
            {
                nextFreeNinja = l_iOtherNinja;
            }
            else
            {
                while (ninjas[nextFreeNinja].word[0] == ninjas[l_iOtherNinja].word[0])
                {
                    l_strNewWord = wordManager.GetNinjaWord(1.0f - gameTimer / MAX_GAME_TIME, usedWords);
                    ninjas[nextFreeNinja].word = l_strNewWord;
                }
                ninjas[nextFreeNinja].wordLabel.text = ninjas[nextFreeNinja].word;
                nextFreeNinja = -1;
            }

            // Only the word finally kept is added to usedWords; redrawn words are not recorded.
            usedWords.Add(l_strNewWord);
            newSpawnTimer();
        }

        // Per frame, typed input is handled first, then the ninjas move, then the player, so a
        // word finished this frame sets Defending before UpdateNinjas runs.
        ProcessKeyboardInput();
        UpdateNinjas();
        UpdatePlayer();
        UpdateWords();
    }

    /// <summary>
    /// On the first Win frame it shows the win group, fills the result labels, adds the round
    /// counters to Stats, clears pickups and plays the success sound. Later frames keep stepping
    /// the remaining ninjas until both slots are None, then show the leave button once no pickups
    /// remain. The coin label is refreshed every frame.
    /// </summary>
    private void UpdateWin()
    {
        if (subState == 0)
        {
            subState++;

            endGameGui.SetActive(true);
            leaveButton.gameObject.SetActive(false);
            inGameGui.SetActive(false);
            winGroup.SetActive(true);
            loseGroup.SetActive(false);

            bestStreakLabel.text = longestStreak.ToString();
            ninjasDefeatedLabel.text = ninjasDefeated.ToString();

            // Accuracy as a percentage with one decimal, e.g. 18 correct of 20 typed gives 90.0%.
            // With nothing typed, 0/0 is NaN and is shown as 0.
            float percent = (float)lettersCorrect / (float)lettersTyped * 100f;

            if (float.IsNaN(percent))
            {
                percent = 0f;
            }

            Stats.NinjasFlawless += ninjasFlawless;
            Stats.NinjasFinished += ninjasFinished;

            Stats.NinjasLettersTyped += lettersTyped;
            Stats.NinjasLettersCorrect += lettersCorrect;

            accuracyLabel.text = percent.ToString("n1") + "%";
            MainGameScreen.thePickupManager.ClearPickupables();

            fightManager.PlayAudio("Ninjas/sfx_ninjas_player_success",
                FightManager.PLAYER_NINJAS, 1f);

            // Already added to Stats above, so they are zeroed for the next round.
            lettersTyped = 0;
            lettersCorrect = 0;

            Stats .NinjaAttacksSurvived ++;
        }

        if ((ninjas[0].currState != NinjaState.None) || (ninjas[1].currState != NinjaState.None))
        {
            UpdateNinjas();
        }
        else
        {
            if (MainGameScreen.thePickupManager.CurrentNumberOfPickables() == 0)
            {
                leaveButton.gameObject.SetActive(true);
            }
        }

        coinsEarnedLabel.text = coinsCollected.ToString();
    }

    /// <summary>
    /// Like UpdateWin, but it shows 0 coins earned and counts no survived attack. The leave button
    /// appears as soon as both ninjas are gone, without waiting on pickups.
    /// </summary>
    private void UpdateLose()
    {
        if (subState == 0)
        {
            endGameGui.SetActive(true);

            inGameGui.SetActive(false);
            leaveButton.gameObject.SetActive(false);
            winGroup.SetActive(false);
            loseGroup.SetActive(true);

            coinsEarnedLabel.text = "0";
            bestStreakLabel.text = longestStreak.ToString();
            ninjasDefeatedLabel.text = ninjasDefeated.ToString();

            MainGameScreen.thePickupManager.ClearPickupables();

            float percent = (float) lettersCorrect / (float)lettersTyped * 100f;

            if (float.IsNaN (percent))
            {
                percent = 0f;
            }

            accuracyLabel.text = percent.ToString("n1") + "%";
            
            Stats.NinjasFlawless += ninjasFlawless;
            Stats.NinjasFinished += ninjasFinished;

            Stats.NinjasLettersTyped += lettersTyped;
            Stats.NinjasLettersCorrect += lettersCorrect;

            fightManager.PlayAudio("Ninjas/sfx_ninjas_player_defeated",
                FightManager.PLAYER_NINJAS, 1f);
            subState++;

            lettersTyped = 0;
            lettersCorrect = 0;
        }

        if ((ninjas[0].currState != NinjaState.None) || (ninjas[1].currState != NinjaState.None))
        {
            UpdateNinjas();
        }
        else
        {
            leaveButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The first frame plays the camera animation in reverse, moves the player back, unloads the
    /// ninjas and drops the slots' actor references. The mode switches once the player has stopped
    /// and the camera animation has ended.
    /// </summary>
    private void UpdateExit()
    {
        if (subState == 0)
        {
            subState++;

            fightManager.ShouldShowOpponent(true);

            fightManager.PlayCameraAnimation("ToNinjas", -1.0f);
            fightManager.MovePlayerTo(FightManager.PLAYER_CHATFU_POSITION, 0.25f);
            fightManager.UnloadNinjas();

            player.flipped = true;
            ninjas[0].actor = null;
            ninjas[1].actor = null;

            fightManager.player.SetAnimMode("NinjaIdle", false);
        }

        if (!fightManager.GetPlayer().isMoving && !Camera.main.GetComponent<Animation>().isPlaying)
        {
            MainGameScreen.ChangeGameMode(MainGameScreen.GameMode.GM_ChatFu);
        }
    }

    /// <summary>
    /// Acts only while a target is set. Idle starts the dash and counts the ninja as finished, and
    /// flawless if its word had no mistake. Moving closes in. Attacking waits for OnHit to set
    /// attackHit and then launches the ninja into Flying.
    /// </summary>
    private void UpdatePlayer()
    {
        if (attackTarget != -1)
        {
            switch(playerState)
            {
                case PlayerState.Idle:
                {
                    playerState = PlayerState.Moving;
                    player.DashAttack(ninjas[attackTarget].eChar);

                    ninjasFinished++;

                    if (!ninjas[attackTarget].mistake)
                    {
                        ninjasFlawless++;
                    }

                    // The player faces the other way when the target is slot 1.
                    player.flipped = (attackTarget == 1);
                }
                break;
                case PlayerState.Moving:
                {
                    Vector3 l_vOpponentPos = ninjas[attackTarget].actor.transform.localPosition;
                    Vector3 l_vDiff = l_vOpponentPos - player.transform.localPosition;
                    // The squared distance is taken before Normalize, which would reduce the
                    // vector to length 1.
                    float l_fDist = l_vDiff.sqrMagnitude;

                    l_vDiff.Normalize();

                    if (l_fDist <= ATTACK_DIST_SQR)
                    {
                        // Snaps to exactly ATTACK_DIST in front of the ninja. With the ninja at x
                        // = 5 and the player arriving at x = 3.5 (1.5 ≤ 1.8), the player is placed
                        // at 5 - 1.8 = 3.2.
                        player.transform.localPosition = l_vOpponentPos - l_vDiff * ATTACK_DIST;
                        playerState = PlayerState.Attacking;
                        player.StopAnim("Dashing");

                        attackHit = false;
                    }
                    else
                    {
                        // Steps 15 units per second toward the ninja, about 0.25 units per frame
                        // at 60 fps.
                        player.transform.localPosition += l_vDiff * PLAYER_ATTACK_SPEED * Time.deltaTime;
                    }
                }
                break;
                case PlayerState.Attacking:
                {
                    if (attackHit)
                    {
                        player.StopAnim("Attack");
                        ninjas[attackTarget].currState = NinjaState.Flying;
                        ninjas[attackTarget].wordLabel.enabled = false;

                        Vector3 l_vOpponentPos = ninjas[attackTarget].actor.transform.localPosition;
                        Vector3 l_vDiff = l_vOpponentPos - player.transform.localPosition;

                        l_vDiff.Normalize();
                        l_vDiff *= NINJA_ESCAPE_SPEED;
                        l_vDiff.y += 8f;

                        ninjas[attackTarget].moveVelocity = l_vDiff;

                        // Freeing the target lets a Defending ninja in the other slot claim
                        // attackTarget on its next UpdateNinjas pass.
                        attackTarget = -1;
                        playerState = PlayerState.Idle;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Steps both slots every frame. l_cCurrNinja refers to the array element itself, so changes
    /// made through it persist.
    /// </summary>
    private void UpdateNinjas()
    {
        for (int i = 0; i < 2; ++i)
        {
            Ninja l_cCurrNinja = ninjas [i];

            switch (l_cCurrNinja.currState)
            {
                case NinjaState.None:
                    break;
                case NinjaState.Spawning:
                    {
                        // Falls under gravity. On reaching STANDING_HEIGHT it is clamped to the
                        // ground and given a walking velocity toward the player, scaled by the
                        // time-based speed.
                        l_cCurrNinja.moveVelocity += (Time.deltaTime * FightManager.GRAVITY);

                        Vector3 l_vCurrPos = l_cCurrNinja.actor.transform.localPosition;
                        l_vCurrPos += l_cCurrNinja.moveVelocity * Time.deltaTime;

                        if (l_vCurrPos.y <= FightManager.STANDING_HEIGHT)
                        {
                            l_vCurrPos.y = FightManager.STANDING_HEIGHT;

                            Vector3 moveVec = player.transform.localPosition - l_vCurrPos;
                            moveVec.Normalize();
                            moveVec *= (MAX_MOVE_SPEED - MIN_MOVE_SPEED) * ( 1.0f - gameTimer / MAX_GAME_TIME) + MIN_MOVE_SPEED;

                            l_cCurrNinja.moveVelocity = moveVec;

                            l_cCurrNinja.actor.StopAnim("Fall");

                            // If the round is over on landing, the ninja is marked Moving first
                            // because LeaveNinja ignores a Spawning ninja. Otherwise it pauses for
                            // 1 s with its word visible.
                            if ((currentGameState != eGameState.Playing) || (gameTimer <= 0f))
                            {
                                l_cCurrNinja.currState = NinjaState.Moving;
                                LeaveNinja(i);
                            }
                            else
                            {
                                l_cCurrNinja.delaying = true;
                                l_cCurrNinja.delayLeft = 1.0f;
                                l_cCurrNinja.wordLabel.enabled = true;
                                l_cCurrNinja.currState = NinjaState.Moving;
                            }
                        }

                        l_cCurrNinja.actor.transform.localPosition = l_vCurrPos;
                    }
                    break;
                case NinjaState.Moving:
                    {
                        Vector3 l_vCurrPos = l_cCurrNinja.actor.transform.localPosition;

                        // Moving covers both walking and pausing. When the round ends, the ninja
                        // leaves from either.
                        if ((currentGameState != eGameState.Playing) || (gameTimer <= 0f))
                        {
                            LeaveNinja(i);
                        }
                        else if (l_cCurrNinja.delaying)
                        {
                            l_cCurrNinja.delayLeft -= Time.deltaTime;

                            // The pause ends only when its time is used up and no fall animation
                            // is still playing. The ninja then attacks if the player is in range,
                            // or walks on with the Sneaking animation.
                            if ((l_cCurrNinja.delayLeft < 0.0f) &&
                                 !l_cCurrNinja.actor.IsState("Fall") &&
                                 !l_cCurrNinja.actor.IsState("Falling"))
                            {
                                l_cCurrNinja.delaying = false;

                                if ((l_vCurrPos - player.transform.localPosition).sqrMagnitude <= ATTACK_DIST_SQR)
                                {
                                    l_cCurrNinja.currState = NinjaState.Attacking;
                                    Debug.Log("Ninjas " + i + " is now attacking");
                                    l_cCurrNinja.actor.Attack(FightManager.Characters.C_Player, true);
                                        
                                    // A word interrupted by the attack is shown with its typed
                                    // part green and the rest red, e.g. "sm" green and "oke" red
                                    // for "smoke" with 2 letters guessed. The guess is then
                                    // dropped.
                                    if (currentNinjaGuessing == i)
                                    {
                                        l_cCurrNinja.wordLabel.text = "<color=#00ff00ff>" +
                                        l_cCurrNinja.word.Substring(0, l_cCurrNinja.guessedLetters) + "</color><color=#ff0000ff>" +
                                        l_cCurrNinja.word.Substring(l_cCurrNinja.guessedLetters) + "</color>";
                                        currentNinjaGuessing = -1;
                                    }
                                }
                                else
                                {
                                    l_cCurrNinja.actor.ForceAnim("Sneaking");
                                }
                            }
                        }
                        else
                        {
                            // Walks along moveVelocity. On reaching attack range it is placed 1.79
                            // from the player, just inside ATTACK_DIST, so the squared-distance
                            // test after its 0.5 s pause still passes.
                            l_vCurrPos += l_cCurrNinja.moveVelocity * Time.deltaTime;

                            Vector3 l_vAttackVec = l_vCurrPos - player.transform.localPosition;
                            if (l_vAttackVec.sqrMagnitude <= ATTACK_DIST_SQR)
                            {
                                l_vAttackVec.Normalize();
                                l_vAttackVec *= ATTACK_DIST - 0.01f;

                                l_vCurrPos = player.transform.localPosition + l_vAttackVec;

                                l_cCurrNinja.delaying = true;
                                l_cCurrNinja.delayLeft = 0.5f;
                                l_cCurrNinja.actor.StopAnim("Sneaking");
                            }

                            l_cCurrNinja.actor.transform.localPosition = l_vCurrPos;
                        }
                    }
                    break;
                case NinjaState.Attacking:
                    {
                        // When the ninja's attack animation ends, the player loses a heart. At
                        // zero health both ninjas leave and Lose begins; otherwise only this ninja
                        // leaves.
                        if (!l_cCurrNinja.actor.IsAttacking())
                        {
                            playerHealth--;
                            l_cCurrNinja.wordLabel.enabled = false;

                            ninjasFinished++;
                            if (playerHealth <= 0)
                            {
                                ChangeState(eGameState.Lose);

                                LeaveNinja(0);
                                LeaveNinja(1);
                            }
                            else
                            {
                                LeaveNinja(i);
                            }
                        }
                    }
                    break;
                // The word is done and the ninja keeps drifting on its last velocity, but it is
                // pushed back out to ATTACK_DIST if it gets closer. It becomes the player's target
                // as soon as the player has none.
                case NinjaState.Defending:
                    {
                        Vector3 l_vCurrPos = l_cCurrNinja.actor.transform.localPosition;
                        l_vCurrPos += l_cCurrNinja.moveVelocity * Time.deltaTime;

                        Vector3 l_vAttackVec = l_vCurrPos - player.transform.localPosition;
                        if (l_vAttackVec.sqrMagnitude < ATTACK_DIST_SQR)
                        {
                            l_vAttackVec.Normalize();
                            l_vAttackVec *= ATTACK_DIST;

                            l_vCurrPos = player.transform.localPosition + l_vAttackVec;

                            l_cCurrNinja.actor.transform.localPosition = l_vCurrPos;
                        }

                        if (attackTarget == -1)
                        {
                            attackTarget = i;
                            playerState = PlayerState.Idle;
                        }
                    }
                    break;
                case NinjaState.Leaving:
                    {
                        // When the smoke bomb ends, the slot is emptied and reset to its start
                        // position. If both slots had been busy (-1), this slot becomes the next
                        // spawn; otherwise the other slot was already free, so 2 marks both free.
                        if (!l_cCurrNinja.actor.IsSmokeBombing())
                        {
                            l_cCurrNinja.currState = NinjaState.None;
                            l_cCurrNinja.actor.transform.localPosition = (i == 0) ? FightManager.NINJA0_START
                                : FightManager.NINJA1_START;
                            l_cCurrNinja.actor.StopAnim("SmokeBomb");

                            if (nextFreeNinja == -1)
                            {
                                nextFreeNinja = i;
                            }
                            else
                            {
                                nextFreeNinja = 2;
                            }
                        }
                    }
                    break;
                case NinjaState.Flying:
                    {
                        Vector3 l_vCurrPos = l_cCurrNinja.actor.transform.localPosition;

                        l_cCurrNinja.moveVelocity += (Time.deltaTime * FightManager.GRAVITY);
                        l_vCurrPos += l_cCurrNinja.moveVelocity * Time.deltaTime;

                        // Height is clamped so a falling ninja slides along the ground.
                        if (l_vCurrPos.y < FightManager.STANDING_HEIGHT)
                        {
                            l_vCurrPos.y = FightManager.STANDING_HEIGHT;
                        }

                        // The flight ends once the ninja is more than 7.5 units from x = 0 on
                        // either side. The slot is then freed the same way as at the end of
                        // Leaving.
                        if (Mathf.Abs(l_vCurrPos.x) > 7.5f)
                        {
                            l_cCurrNinja.actor.ForceAnim("BreakHit");

                            l_cCurrNinja.currState = NinjaState.None;
                            l_cCurrNinja.actor.transform.localPosition = (i == 0) ? FightManager.NINJA0_START
                                : FightManager.NINJA1_START;

                            if (nextFreeNinja == -1)
                            {
                                nextFreeNinja = i;
                            }
                            else
                            {
                                nextFreeNinja = 2;
                            }
                        }

                        l_cCurrNinja.actor.transform.localPosition = l_vCurrPos;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Starts the smoke-bomb exit for a Moving, Attacking, Defending or Flying ninja. None, Leaving
    /// and Spawning are left unchanged; a Spawning ninja is sent away when it lands.
    /// </summary>
    private void LeaveNinja(int p_iIndex)
    {
        if ((ninjas[p_iIndex].currState != NinjaState.None) &&
            (ninjas[p_iIndex].currState != NinjaState.Leaving) &&
            (ninjas[p_iIndex].currState != NinjaState.Spawning))
        {
            ninjas[p_iIndex].actor.ForceAnim("SmokeBomb");
            ninjas[p_iIndex].currState = NinjaState.Leaving;
            ninjas[p_iIndex].wordLabel.enabled = false;
            ninjas[p_iIndex].moveVelocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Resetting subState makes the new state's handler run its setup on its first frame.
    /// </summary>
    private void ChangeState(eGameState p_eState)
    {
        currentGameState = p_eState;
        subState = 0;
    }

    public void UpdateWords()
    {
        for (int i = 0; i < 2; ++i)
        {
            Ninja l_cCurrNinja = ninjas[i];

            if (l_cCurrNinja.wordLabel.enabled && (l_cCurrNinja.currState != NinjaState.None))
            {
                
            }
        }
    }

    private void newSpawnTimer()
    {
        // E.g. with 22.5 s left and Random.value 0.5: 1 + 3 * 0.5 + 2 * 0.5 = 3.5 s.
        spawnTimer = MIN_SPAWN_TIME + (SLIDING_SPAWN_TIME * (gameTimer / MAX_GAME_TIME)) + (RAND_SPAWN_RANGE * Random.value);
    }

    /// <summary>
    /// Only coins are counted; other pickup types do nothing here.
    /// </summary>
    public override void GotPickupable(Pickupable.PickupType p_eType)
    {
        switch (p_eType)
        {
            case Pickupable.PickupType.Coin:
                {
                    coinsCollected ++;
                    Stats.TotalCoinsCollectedInNinjas++;
                }
                break;
        }
    }

    /// <summary>
    /// When the player is hit, as many coins as are held are spilled at the hit point and the held
    /// count is halved with integer division (5 becomes 2). The streak resets. When a ninja is hit,
    /// the streak and defeat counts rise, attackHit releases UpdatePlayer, and 1 to 6 coins spawn,
    /// since the upper bound of the integer Random.Range is excluded.
    /// </summary>
    public override void OnHit(FightManager.Characters p_eCharacter, Vector3 p_vPos, bool p_bFinish)
    {
        if (p_eCharacter == FightManager.Characters.C_Player)
        {
            for (int i = 0; i < coinsCollected; ++i)
            {
                coinsSpawned++;
                ManagerBase<PickupManager>.GetInstance().Spawn(Pickupable.PickupType.Coin,
                    p_vPos, "LostInNinjas");
            }
            coinsCollected = coinsCollected / 2;

            comboStreak = 0;

            ninjasFinished++;
        }
        else
        {
            comboStreak++;
            ninjasDefeated++;

            // Stats
            Stats.TotalNinjasDefeated++;

            if (comboStreak > longestStreak)
            {
                longestStreak = comboStreak;
            }

            attackHit = true;

            int numCoins = Random.Range(1, 7);

            for (int i = 0; i < numCoins; ++i)
            {
                coinsSpawned++;
                ManagerBase<PickupManager>.GetInstance().Spawn(Pickupable.PickupType.Coin,
                    p_vPos, "CreatedInNinjas");
            }
        }
    }

    public void ExitNinjaGame()
    {
        ChangeState(eGameState.Exit);
    }

    /// <summary>
    /// On a win the kept coins are capped at 65. coinsSpawned is adjusted so the uncollected amount
    /// stays the same; e.g. spawned 90 and collected 70 gives 85 spawned and 65 collected.
    /// </summary>
    public void FinishNinjaGame()
    {
        // The cap applies only after a win; on a loss both counts are left as they are.
        if (currentGameState == eGameState.Win)
        {
            if (coinsCollected > 65)
            {
                coinsSpawned = 65 + (coinsSpawned - coinsCollected);
                coinsCollected = 65;
            }
        }

        endGameGui.SetActive(false);

        ChangeState(eGameState.Exit);
    }

    /// <summary>
    /// Handles every character typed this frame, in order. With no guess active, a letter opens a
    /// guess on the first Moving ninja whose word starts with it, compared case-insensitively. With
    /// a guess active, the letter must match the next character of that ninja's word. A mistake
    /// resets that ninja's progress, marks it as not flawless and costs one correct letter.
    /// </summary>
    public void ProcessKeyboardInput()
    {
        char l_cLetter;

        string l_strInputString = Input.inputString;

        for (int i = 0; i < l_strInputString.Length; ++i)
        {
            l_cLetter = l_strInputString[i];

            // Every character but a space or a newline counts as typed and correct; mistakes then
            // take one back from lettersCorrect.
            if(l_cLetter != ' ' && l_cLetter != '\n')
            {
                lettersTyped++;
                lettersCorrect ++;
            }

            // Both the typed letter and the word characters are lowercased, so case never counts
            // as a mistake.
            char l_cCurrLetter = char.ToLowerInvariant(l_cLetter);

            if (currentNinjaGuessing == -1)
            {
                // A delaying ninja is still Moving, so its word can be started during the pause
                // after landing.
                if (ninjas[0].currState == NinjaState.Moving && l_cCurrLetter == char.ToLowerInvariant(ninjas [0].word[0]))
                {
                    ninjas[0].guessedLetters = 1;
                    ninjas[0].wordLabel.text = "<color=#00ff00ff>" +
                        ninjas[0].word.Substring(0, ninjas[0].guessedLetters) + "</color>" +
                        ninjas[0].word.Substring(ninjas[0].guessedLetters);
                    currentNinjaGuessing = 0;
                }
                else if (ninjas[1].currState == NinjaState.Moving && l_cCurrLetter == char.ToLowerInvariant(ninjas[1].word[0]))
                {
                    ninjas[1].guessedLetters = 1;
                    ninjas[1].wordLabel.text = "<color=#00ff00ff>" +
                        ninjas[1].word.Substring(0, ninjas[1].guessedLetters) + "</color>" +
                        ninjas[1].word.Substring(ninjas[1].guessedLetters);
                    currentNinjaGuessing = 1;
                }
                else
                {
                    fightManager.PlayAudio("Ninjas/sfx_ninjas_player_mistake",
                        FightManager.PLAYER_NINJAS, 1.0f);

                    lettersCorrect--;
                }
            }
            else
            {
                Ninja l_cCurrNinjaGoal = ninjas[currentNinjaGuessing];

                if (l_cCurrNinjaGoal.currState == NinjaState.Moving)
                {
                    char l_cCurrGoal = char.ToLowerInvariant(l_cCurrNinjaGoal.word[l_cCurrNinjaGoal.guessedLetters]);
                    if (l_cCurrGoal == l_cCurrLetter)
                    {
                        l_cCurrNinjaGoal.guessedLetters++;
                    }
                    else if ((l_cCurrGoal == ' ' &&
                        char.ToLowerInvariant(l_cCurrNinjaGoal.word[l_cCurrNinjaGoal.guessedLetters + 1]) == l_cCurrLetter))
                    {
                        l_cCurrNinjaGoal.guessedLetters += 2;
                    }
                    else
                    {
                        currentNinjaGuessing = -1;
                        l_cCurrNinjaGoal.guessedLetters = 0;
                        l_cCurrNinjaGoal.mistake = true;

                        fightManager.PlayAudio("Ninjas/sfx_ninjas_player_mistake",
                            FightManager.PLAYER_NINJAS, 1.0f);

                        lettersCorrect--;
                    }

                    // The label is rebuilt after each letter: plain text after a mistake, all
                    // green when the word is complete, and otherwise the typed prefix in green.
                    if (l_cCurrNinjaGoal.guessedLetters == 0)
                    {
                        l_cCurrNinjaGoal.wordLabel.text = l_cCurrNinjaGoal.word;
                    }
                    else if (l_cCurrNinjaGoal.guessedLetters == l_cCurrNinjaGoal.word.Length)
                    {
                        Debug.Log("+++++++++++++++ TODO: Ninjas need to go away when defeated. +++++++++++++++");
                        fightManager.PlayAudio("Ninjas/sfx_ninjas_player_correct",
                            FightManager.PLAYER_NINJAS, 1.0f);
                        // A completed word turns the ninja to Defending. If the player is busy
                        // with another target, UpdateNinjas hands the target over once it is free.
                        l_cCurrNinjaGoal.currState = NinjaState.Defending;

                        if (attackTarget == -1)
                        {
                            attackTarget = currentNinjaGuessing;
                            playerState = PlayerState.Idle;
                        }

                        currentNinjaGuessing = -1;
                        l_cCurrNinjaGoal.wordLabel.text = "<color=#00ff00ff>" + l_cCurrNinjaGoal.word + "</color>";
                    }
                    else
                    {
                        l_cCurrNinjaGoal.wordLabel.text = "<color=#00ff00ff>" +
                            l_cCurrNinjaGoal.word.Substring(0, l_cCurrNinjaGoal.guessedLetters) + "</color>" +
                            l_cCurrNinjaGoal.word.Substring(l_cCurrNinjaGoal.guessedLetters);
                    }
                }
                else
                {
                    // The guessed ninja is no longer Moving, for example because it began
                    // attacking. The guess is dropped and the letter is not judged.
                    currentNinjaGuessing = -1;
                }
            }
        }
    }

    /// <summary>
    /// Mutable state for one ninja slot. As a class, it is shared by reference between the array
    /// and the local variables that read it.
    /// </summary>
    private class Ninja
    {
        public CharacterScript actor;
        public FightManager.Characters eChar;
        public NinjaState currState;
        public string word;
        public Text wordLabel;
        /// <summary>
        /// Number of leading word characters already matched, which is also the index of the next
        /// expected character.
        /// </summary>
        public int guessedLetters;
        public Vector3 moveVelocity;
        /// <summary>
        /// Remaining pause time while delaying is set. It is 1 s after landing and 0.5 s after
        /// reaching attack range.
        /// </summary>
        public float delayLeft;
        public bool delaying;
        /// <summary>
        /// Set by a wrong letter on this word; a ninja dashed at without it counts as flawless.
        /// </summary>
        public bool mistake;
    }
}
