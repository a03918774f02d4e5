/*
 * Runs a timed typing fight in which two ninja slots spawn in turn and are defeated by typing
 * their words, with Update driving a state machine of Intro, Playing, Win, Lose and Exit.
 * InitializeFightGameMode must run first: it creates both NinjaEnemy objects and enters Intro,
 * which binds them to their actors and labels and resets the round's counters. While Playing, each
 * frame counts the timer down and spawns into the next free slot. It also reads typed characters
 * to pick and advance a target word, advances both ninjas, and drives the player's dash and strike
 * at a completed word. Outside callers report back through HandleNinjaAttack, HandleNinjaHit,
 * GotPickupable and releaseNinja, which change health, streaks and coins. Win and Lose add the
 * round's counts to Stats and wait for the ninjas to settle before showing the leave button, and
 * FinishNinjaGame or ExitNinjaGame then move to Exit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class FightGameMode : MonoBehaviour {
	/// <summary>
	/// Round length in seconds; gameTimer starts here, and the ratio gameTimer / MAX_GAME_TIME
	/// drives both word difficulty and spawn spacing.
	/// </summary>
	public const float MAX_GAME_TIME = 45f;
	/// <summary>
	/// The spawn delay is MIN_SPAWN_TIME, plus SLIDING_SPAWN_TIME scaled by the fraction of time
	/// left, plus up to RAND_SPAWN_RANGE of random jitter; see resetSpawnTimer.
	/// </summary>
	public const float MIN_SPAWN_TIME = 1f;
	public const float SLIDING_SPAWN_TIME = 3f;
	public const float RAND_SPAWN_RANGE = 2f;

	public const float MIN_MOVE_SPEED = 1.5f;
	public const float MAX_MOVE_SPEED = 2.5f;

	public const float NINJA_ESCAPE_SPEED = 15f;
	/// <summary>
	/// Player dash speed in units per second, also the speed at which a struck ninja is knocked
	/// away.
	/// </summary>
	public const float PLAYER_ATTACK_SPEED = 15f;

	public const float ATTACK_DIST = 1.8f;
    /// <summary>
    /// Squared so UpdatePlayer can compare against sqrMagnitude without a square root; 1.8 * 1.8 =
    /// 3.24.
    /// </summary>
    public const float ATTACK_DIST_SQR = ATTACK_DIST * ATTACK_DIST;

	public const float MAGIC_BS_NINJA_FLYAWAY_FLOAT = 7.5f;
	public const float MAGIC_BS_NINJA_ANTI_GRAVITY = -12.0f;

	public enum eGameState
	{
		None,
		Intro,
		Playing,
		Win,
		Lose,
		Exit,
	};

	public enum ePlayerState
	{
		Idle,
		Moving,
		Attacking,
	};

	// --- State Members ---
	List<string> usedWords;
	/// <summary>
	/// Two slots, indexed by NINJA_0 (left) and NINJA_1 (right); created in InitializeFightGameMode
	/// and bound to actors and labels on entering Intro.
	/// </summary>
	NinjaEnemy[] ninjas;
	static int NINJA_0 = 0;
	static int NINJA_1 = 1;
	/// <summary>
	/// Slot the spawner will try next; refreshNextNinja lets it flip once per successful spawn, so
	/// spawns alternate sides.
	/// </summary>
	int nextFreeNinja = NINJA_0;
	bool refreshNextNinja = true;

	eGameState currentGameState;
	ePlayerState playerState;
	/// <summary>
	/// Slot the player is dashing at or striking, or -1 when no attack is under way; it is set only
	/// when a word completes while it is -1.
	/// </summary>
	int attackTargetIndex = -1;
	// --- State Members ---


	// --- Game Members ---
	public static int MAX_HP = 3;
	int playerHealth = MAX_HP;

	float spawnTimer;
	float gameTimer;

	int comboStreak;
	int longestStreak;

	int ninjasDefeated;
	int ninjasFinished;
	int ninjasFlawless;

	int lettersTyped;
	int lettersCorrect;

	WordManager wordManager;
	CharacterScript player;
	/// <summary>
	/// Slot whose word is being typed; it only matters while needToGetNewNinjaEnemyIndex is false,
	/// when the next key must match that word.
	/// </summary>
	int currentNinjaEnemyIndex = -1;
	bool needToGetNewNinjaEnemyIndex = true;
	
	int coinsSpawned;
	int coinsCollected;

	/// <summary>
	/// Captured from the heart container on the first initialization and restored on later ones;
	/// Vector3.zero marks it as not yet captured.
	/// </summary>
	Vector3 startContainerPosition = Vector3.zero;

	/// <summary>
	/// Sets the backing field and the coins label together.
	/// </summary>
	int CoinsCollected
	{
		get
		{
			return coinsCollected;
		}
		set
		{
			coinsCollected = value;
			coinsLabel.text = coinsCollected.ToString();
		}
	}
	// --- Game Members ---

	// --- Gui Members ---
	public GameObject inGameGui;
    public Text word0;
    public Text word1;

    public GameObject heartContainer;
    public Image[] hearts;
    public Image[] emptyHearts;
    public Text timeLabel;
	public Text coinsLabel;

	public GameObject endGameGui, winGroup, loseGroup;
	public Text bestStreakLabel;
    public Text coinsEarnedLabel;
    public Text ninjasDefeatedLabel;
    public Text accuracyLabel;

	public Button leaveButton;
	
	/// <summary>
	/// Set by HandleNinjaHit when a ninja is struck, or by UpdatePlayer when the target starts
	/// leaving; UpdatePlayer consumes it to finish the strike.
	/// </summary>
	bool attackHit = false;
	// --- Gui Members ---

	// --- External Members ---
	public AnimationPlayer startAnimation;
	// --- External Members ---

	// --- Reference Members ---
	FightManager fightManager;
	// --- Reference Members ---


	// --- Accessors ---
	public eGameState CurrentGameState
	{
		get { return currentGameState; }
	}
	
	public float GameTimer
	{
		get { return gameTimer; }
	}

	public int PlayerHealth
	{
		get { return playerHealth; }
	}
	// --- Accessors ---

	// Use this for initialization
	void Start () {
    }

	// called by gamemanager from startInternal
	public void InitializeFightGameMode()
	{
		fightManager = FightManager.GetInstance();
		
		// Shows all MAX_HP full hearts and hides their empty counterparts, undoing
		// SwapFullHeartForEmpty from an earlier round.
		for(int i=0; i < MAX_HP; ++i)
		{
			hearts[i].enabled = true;
			emptyHearts[i].enabled = false;
		}
		heartContainer.SetActive( true );
		
		if(startContainerPosition == Vector3.zero)
			startContainerPosition = heartContainer.transform.localPosition;
		
		heartContainer.transform.localPosition = startContainerPosition;
		
		player = fightManager.actors[0];
		wordManager = WordManager.GetInstance();
		// Both ninjas must exist before ChangeState(Intro) below, which writes to both slots.
		ninjas = new NinjaEnemy[2];
		
		
		// initialize ninja 0
		ninjas[0] = new NinjaEnemy();
		ninjas[0].setFightGameModeParent(( this ));
		ninjas[0].setPlayerReference(player);
		ninjas[0].NinjaName = "Ninja_0_Left";
		ninjas[0].NinjaIndex = 0;
		
		// initialize ninja 1
		ninjas[1] = new NinjaEnemy();
		ninjas[1].setFightGameModeParent(( this ));
		ninjas[1].setPlayerReference(player);
		ninjas[1].NinjaName = "Ninja_1_Right";
		ninjas[1].NinjaIndex = 1;
		
		// setup game manager
		ChangeState(eGameState.Intro);
		inGameGui.SetActive(false);
		endGameGui.SetActive(false);
		
		usedWords = new List<string>();
		// Counted once per initialization, whether or not the round is finished.
		Stats.TotalNinjaAttacks++;
	}
	
	// called every frame by the gamemanager
	void Update () {
		switch(currentGameState)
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
	
	// --- Fight Game Mode ---
	void UpdateIntro()
	{
		if(null == fightManager.GetPlayer())
			Debug.Log("NinjasScript:: fightManager.GetPlayer() returns null");
		// Play starts only once the player has stopped moving and both the camera animation and
		// the intro animation have finished; until then the state stays Intro.
		if(!fightManager.GetPlayer().isMoving &&
		   !Camera.main.gameObject.GetComponent<Animation>().isPlaying &&
		   !startAnimation.isPlaying())
		{
			ChangeState(eGameState.Playing);
		}
	}
	
	void UpdatePlaying()
	{
		float newTime = gameTimer - Time.deltaTime;

        // Plays the warning once, on the frame the timer crosses from above five seconds to five
        // or below.
        if (gameTimer > 5.0f && newTime <= 5)
		{
			fightManager.PlayAudio("Ninjas/sfx_penalty_runningOutOfTime", FightManager.PLAYER_NINJAS, 1.0f);
		}

		// Running out the clock is a win; any ninja that can leave is told to.
		if(newTime <= 0.0f)
		{
			ChangeState(eGameState.Win);
			LeaveNinja(NINJA_0);
			LeaveNinja(NINJA_1);
		}

		gameTimer = newTime;
		// The cast truncates, so 4.7 seconds shows as 4.
		timeLabel.text = ( ( int )gameTimer ).ToString();
		
		// update spawn logic
		spawnTimer -= Time.deltaTime;
		if( spawnTimer <= 0.0f )
		{
			// The slot flips only after a successful spawn; if the chosen slot is still busy, the
			// timer stays expired and the same slot is retried every frame until it returns to
			// Wait.
			if(refreshNextNinja)
			{
				if(nextFreeNinja == NINJA_0)
					nextFreeNinja = NINJA_1;
				else
					nextFreeNinja = NINJA_0;
				refreshNextNinja = false;
			}
			if(this.ninjas[nextFreeNinja].currentNinjaState() == NinjaEnemy.eNinjaState.Wait)
			{
				this.ninjas[nextFreeNinja].moveToState(NinjaEnemy.eNinjaState.Spawning);
				this.ninjas[nextFreeNinja].GuessedLetters = 0;
				this.ninjas[nextFreeNinja].Mistake = false;
				this.ninjas[nextFreeNinja].Actor.ForceAnim("Fall");
				// Difficulty rises from 0 at the start to 1 as the timer runs out, e.g. 0.5 with
				// 22.5 seconds left; usedWords, which gets each spawned word added below, is
				// passed along.
				string word = this.wordManager.GetNinjaWord(1.0f - (gameTimer / MAX_GAME_TIME), usedWords);
				this.ninjas[nextFreeNinja].Word = word;
				this.ninjas[nextFreeNinja].MoveVelocity = Vector3.zero;
				this.ninjas[nextFreeNinja].DelayAttack = false;
				this.ninjas[nextFreeNinja].WordLabel.enabled = false;
				this.ninjas[nextFreeNinja].WordLabel.text = this.ninjas[nextFreeNinja].Word;
				// Each slot starts from its own side's fixed position.
				this.ninjas[nextFreeNinja].Actor.transform.localPosition = nextFreeNinja == NINJA_0 ? FightManager.NINJA0_START : FightManager.NINJA1_START;
				this.usedWords.Add( word );
				this.resetSpawnTimer();
				this.refreshNextNinja = true;
			}
		}
		
		ProcessKeyboardInput();
		UpdateNinjas();
		UpdatePlayer();
	}
	
	void UpdateWin()
	{
		if( this.ninjas[0].currentNinjaState() != NinjaEnemy.eNinjaState.Wait ||
			this.ninjas[1].currentNinjaState() != NinjaEnemy.eNinjaState.Wait )
		{
			UpdateNinjas();
		}
		else if(0 == ManagerBase<PickupManager>.GetInstance().CurrentNumberOfPickables())
		{
			leaveButton.gameObject.SetActive(true);
		}
		
		coinsEarnedLabel.text = coinsCollected.ToString();
	}

	void UpdateLose()
	{
		if( this.ninjas[0].currentNinjaState() != NinjaEnemy.eNinjaState.Wait ||
		    this.ninjas[1].currentNinjaState() != NinjaEnemy.eNinjaState.Wait )
		{
			UpdateNinjas();
		}
		else
		{
			leaveButton.gameObject.SetActive(true);
		}
	}

	void UpdateExit()
	{
		// did the camera finish animating?
		if(!fightManager.GetPlayer().isMoving &&
		   !Camera.main.gameObject.GetComponent<Animation>().isPlaying)
		{
			Debug.Log("++++++++++++++++++++FightGameMode:: Need to Exit this game mode cleanly++++++++++++++++++");
		}
	}
	
	/// <summary>
	/// Steps the player through Idle, Moving and Attacking toward attackTargetIndex, one step per
	/// frame, and returns to Idle once the strike lands.
	/// </summary>
	void UpdatePlayer()
	{
		// check if we should be doing anything
		if(-1 != attackTargetIndex)
		{
			// do appropriate action and switch to new state
			if( playerState == ePlayerState.Idle )
			{
				// The first frame after a word completes starts the dash and counts the ninja as
				// finished, and also as flawless if its Mistake flag is clear.
				playerState = ePlayerState.Moving;
				// say the appropriate dialog based on where the ninja is attacked
				player.DashAttack(ninjas[attackTargetIndex].EChar);
				++ninjasFinished;
				if(!ninjas[attackTargetIndex].Mistake)	++ninjasFlawless;
				// flip player if attacking right ninja
				player.flipped = (attackTargetIndex == NINJA_1);
			}
			else if( playerState == ePlayerState.Moving )
			{
				Vector3 targetPos = ninjas[attackTargetIndex].Actor.transform.localPosition;
				Vector3 playerDir = targetPos - player.transform.localPosition;
				float playerDirMagSqr = playerDir.sqrMagnitude;
				playerDir.Normalize();
				// Once within ATTACK_DIST, the player is snapped to exactly that distance short of
				// the target along the approach line, so the strike always starts from the same
				// spacing.
				if(playerDirMagSqr <= ATTACK_DIST_SQR )
				{
					player.transform.localPosition = (targetPos - (playerDir * ATTACK_DIST));
					playerState = ePlayerState.Attacking;
					player.StopAnim("Dashing");
					attackHit = false;
				}
				else
				{
					// Otherwise the player advances at PLAYER_ATTACK_SPEED; at 60 frames per
					// second that is 0.25 units a frame.
					player.transform.localPosition += playerDir * PLAYER_ATTACK_SPEED * Time.deltaTime;
				}
			}
			else if( playerState == ePlayerState.Attacking )
			{
				// The knock-back runs on a frame after attackHit is set. It sends the ninja away
				// from the player at PLAYER_ATTACK_SPEED with 8 added upward, then frees the
				// player for the next target.
				if( attackHit )
				{
					player.StopAnim("Attack");
					ninjas[attackTargetIndex].moveToState(NinjaEnemy.eNinjaState.Wait);
					this.ninjas[attackTargetIndex].WordLabel.enabled = false;
					Vector3 ninjaFlyDir = this.ninjas[attackTargetIndex].Actor.transform.localPosition - this.player.transform.localPosition;
					ninjaFlyDir.Normalize();
					ninjaFlyDir *= PLAYER_ATTACK_SPEED;
					ninjaFlyDir.y += 8f;
					ninjas[attackTargetIndex].MoveVelocity = ninjaFlyDir;
					attackTargetIndex = -1;
					playerState = ePlayerState.Idle;
					attackHit = false;
				}
				else if( ninjas[attackTargetIndex].currentNinjaState() == NinjaEnemy.eNinjaState.Leaving )
				{
					attackHit = true;
				}
			}
		}
	}
	
	void UpdateNinjas()
	{
		for ( int i=0; i < 2; ++i )
		{
			ninjas[i].UpdateState();
		}
	}
	
	/// <summary>
	/// Takes one heart and counts the ninja as finished; at zero health the round is lost and each
	/// ninja is told to leave if it can.
	/// </summary>
	public void HandleNinjaAttack()
	{
		playerHealth--;
		refreshHeartsUI();
		// refreshHeartsUI and SwapFullHeartForEmpty both hide the lost heart; only the latter
		// shows the empty one.
		SwapFullHeartForEmpty();

		++ninjasFinished;
        if( playerHealth <= 0 )
		{
			ChangeState(eGameState.Lose);
			LeaveNinja(0);
			LeaveNinja(1);
		}
	}

	public void SwapFullHeartForEmpty()
	{
		fightManager.PlayAudio("OhNoNinjas/Music/heartLossTentative2_OhNoNinjas", FightManager.PLAYER_NINJAS, 1.0f);
		Debug.Log("music");
		// Hearts empty from index 0 upward: health 2 empties heart 0, 1 empties heart 1 and 0
		// empties heart 2; any other value changes nothing.
		if(playerHealth == 2)
		{
			hearts[0].enabled = false;
			emptyHearts[0].enabled = true;
		}
		else if(playerHealth == 1)
		{
			hearts[1].enabled = false;
			emptyHearts[1].enabled = true;
		}
		else if(playerHealth == 0)
		{
			hearts[2].enabled = false;
			emptyHearts[2].enabled = true;
		}
	}
	
	void LeaveNinja(int p_iIndex)
	{
		if(ninjas[p_iIndex].canLeave())
		{
			ninjas[p_iIndex].makeNinjaLeave();
		}
	}
	
	/// <summary>
	/// Runs the entry work for newState and only then records it, so code called during the entry
	/// still sees the previous state.
	/// </summary>
	void ChangeState(eGameState newState)
	{
		// Entering Intro rebinds both slots to their actors and word labels and clears their words
		// and progress. It also resets health, coins, streaks and ninja counts; the letter counts
		// are zeroed when a round ends instead.
		if(eGameState.Intro == newState)
		{
			fightManager.ShouldShowOpponent(false);
			fightManager.PlayCameraAnimation("ToNinjas", 1.0f);
			fightManager.MovePlayerTo(FightManager.PLAYER_NINJAS, 0.25f);
			fightManager.LoadNinjas();
			
			fightManager.player.SetAnimMode("NinjaIdle", true);
			
			ninjas[0].moveToState(NinjaEnemy.eNinjaState.Wait);
			ninjas[0].Word = string.Empty;
			ninjas[0].GuessedLetters = 0;
			ninjas[0].EChar = FightManager.Characters.C_Ninja0;
			ninjas[0].Actor = fightManager.actors[(int) ninjas[0].EChar];
			ninjas[0].WordLabel = word0;
			ninjas[0].WordLabel.enabled = false;
			ninjas[0].Mistake = false;
			
			ninjas[1].moveToState(NinjaEnemy.eNinjaState.Wait);
			ninjas[1].Word = string.Empty;
			ninjas[1].GuessedLetters = 0;
			ninjas[1].EChar = FightManager.Characters.C_Ninja1;
			ninjas[1].Actor = fightManager.actors[(int) ninjas[1].EChar];
			ninjas[1].WordLabel = word1;
			ninjas[1].WordLabel.enabled = false;
			ninjas[1].Mistake = false;
			
			playerHealth = MAX_HP;
			refreshHeartsUI();
			CoinsCollected = 0;
			coinsSpawned = 0;
			ninjasDefeated = 0;
			longestStreak = 0;
			comboStreak = 0;
			ninjasFinished = 0;
			ninjasFlawless = 0;
			playerState = ePlayerState.Idle;
			attackTargetIndex = -1;
			
			float yPosOfPlayer = ninjas[0].Actor.body.transform.lossyScale.y + ninjas[0].Actor.head.transform.lossyScale.y;
			yPosOfPlayer += 0.25f;
			startAnimation.Play();
		}
		else if(eGameState.Playing == newState)
		{
			// The first spawn comes sooner: the full-timer delay of 4 to 6 seconds is divided by
			// 4, giving 1 to 1.5 seconds.
			gameTimer = MAX_GAME_TIME;
			this.resetSpawnTimer();
			this.spawnTimer /= 4;
			inGameGui.SetActive(true);
		}
		else if(eGameState.Win == newState)
		{
			endGameGui.SetActive(true);
			leaveButton.gameObject.SetActive(false);
			inGameGui.SetActive(false);
			winGroup.SetActive(true);
			loseGroup.SetActive(false);
			bestStreakLabel.text = longestStreak.ToString();
			ninjasDefeatedLabel.text = ninjasDefeated.ToString();
			
			// Accuracy is correct letters over typed letters as a percentage, e.g. 40 of 50 gives
			// 80.0%; with nothing typed, 0/0 is NaN and is shown as 0.
			float accuracy = ((float)lettersCorrect / (float)lettersTyped);
			accuracy *= 100.0f;
			if(Single.IsNaN(accuracy))
				accuracy = 0.0f;
			
			// Round totals are added to the persistent Stats before the letter counts are cleared
			// below.
			Stats.NinjasFlawless += ninjasFlawless;
			Stats.NinjasFinished += ninjasFinished;
			Stats.NinjasLettersTyped += lettersTyped;
			Stats.NinjasLettersCorrect += lettersCorrect;
			
			accuracyLabel.text = accuracy.ToString("n1") + "%";
			ManagerBase<PickupManager>.GetInstance().ClearPickupables();

			// play audio
			fightManager.PlayAudio("Ninjas/sfx_ninjas_player_success", FightManager.PLAYER_NINJAS, 1.0f);
			
			lettersTyped = 0;
			lettersCorrect = 0;
			++Stats.NinjaAttacksSurvived;
		}
		else if(eGameState.Lose == newState)
		{
			endGameGui.SetActive(true);
			inGameGui.SetActive(false);
			leaveButton.gameObject.SetActive(false);
			winGroup.SetActive(false);
			loseGroup.SetActive(true);
			
			// A loss shows zero coins earned, whatever was collected.
			coinsEarnedLabel.text = "0";
			bestStreakLabel.text = longestStreak.ToString();
			ninjasDefeatedLabel.text = ninjasDefeated.ToString();
			ManagerBase<PickupManager>.GetInstance().ClearPickupables();
			
			float accuracy = ((float)lettersCorrect / (float)lettersTyped);
			accuracy *= 100.0f;
			if(Single.IsNaN(accuracy))
				accuracy = 0.0f;
			accuracyLabel.text = accuracy.ToString("n1") + "%";
			
			Stats.NinjasFlawless += ninjasFlawless;
			Stats.NinjasFinished += ninjasFinished;
			Stats.NinjasLettersTyped += lettersTyped;
			Stats.NinjasLettersCorrect += lettersCorrect;
			
			// play audio
			fightManager.PlayAudio("Ninjas/sfx_ninjas_player_defeated", FightManager.PLAYER_NINJAS, 1.0f);
			
			lettersTyped = 0;
			lettersCorrect = 0;
		}
		else if(eGameState.Exit == newState)
		{
			fightManager.ShouldShowOpponent(true);
			// Plays the intro camera animation in reverse and moves the player back, then drops
			// the actor references that Intro set.
			fightManager.PlayCameraAnimation("ToNinjas", -1.0f);
			fightManager.MovePlayerTo(FightManager.PLAYER_CHATFU_POSITION, 0.25f);
			fightManager.UnloadNinjas();
			player.flipped = true;
			ninjas[0].Actor = null;
			ninjas[1].Actor = null;
			
			fightManager.player.SetAnimMode("NinjaIdle", false);
		}
		else if(eGameState.None != newState)
		{
			Debug.LogError("FightGameMode.ChangeState() given bad state '" + newState + "'!");
		}
		
		currentGameState = newState;
	}
	
	/// <summary>
	/// Handles every character typed this frame. With no target, it picks a moving ninja whose word
	/// starts with that character, checking slot 0 first; with a target, it matches the next letter
	/// of that word.
	/// </summary>
	public void ProcessKeyboardInput()
	{
		// look through all the inputs, but only evaluate this keydown event the first time
		// this eliminates weird behaviors for holding a key down.
		string inputString = Input.inputString;
		for ( int i=0; i < inputString.Length; ++i )
		{
			char c = inputString[i];

			if ( c != ' ' || c != '\n' )
			{
				lettersTyped++;
				lettersCorrect++;
			}

			// Matching is case-insensitive; word letters are lowered one at a time as well.
			c = Char.ToLowerInvariant(c);
			
			///// PART 1: Get the index of the ninja that we need to guess letters of
			if( this.needToGetNewNinjaEnemyIndex )
			{
				if( this.ninjas[0].currentNinjaState() == NinjaEnemy.eNinjaState.Moving &&
				    c == Char.ToLowerInvariant(this.ninjas[0].Word[0]) )
				{
					this.ninjas[0].GuessedLetters = 1;
					this.ninjas[0].WordLabel.text = "<color=#00ff00ff>" + this.ninjas[0].Word.Substring(0, this.ninjas[0].GuessedLetters) + "</color>" + this.ninjas[0].Word.Substring(this.ninjas[0].GuessedLetters);
					this.currentNinjaEnemyIndex = 0;
					this.needToGetNewNinjaEnemyIndex = false;
				}

				else if( this.ninjas[1].currentNinjaState() == NinjaEnemy.eNinjaState.Moving &&
				    c == Char.ToLowerInvariant(this.ninjas[1].Word[0]) )
				{
					this.ninjas[1].GuessedLetters = 1;
					this.ninjas[1].WordLabel.text = "<color=#00ff00ff>" + this.ninjas[1].Word.Substring(0, this.ninjas[1].GuessedLetters) + "</color>" + this.ninjas[1].Word.Substring(this.ninjas[1].GuessedLetters);
					this.currentNinjaEnemyIndex = 1;
					this.needToGetNewNinjaEnemyIndex = false;
				}

				else
				{
					// A first letter that matches no moving ninja costs accuracy but leaves
					// targeting unchanged, so the next key tries again.
					fightManager.PlayAudio("Ninjas/sfx_ninjas_player_mistake", FightManager.PLAYER_NINJAS, 1.0f);
					--lettersCorrect;
					Debug.Log("FightGameMode.ProcessKeyboardInput():: Need to handle breaking combo!");
				}
			}
			else // PART 2: We've already acquired our index, process the current string normally
			{
				int j = this.currentNinjaEnemyIndex;
				if( this.ninjas[j].currentNinjaState() == NinjaEnemy.eNinjaState.Moving )
				{

					char ninjaCurrentLetter = Char.ToLowerInvariant(this.ninjas[j].Word[this.ninjas[j].GuessedLetters]);
					if( ninjaCurrentLetter == c )
					{
						this.ninjas[j].GuessedLetters++;
					}
					else if( ninjaCurrentLetter == ' ' && Char.ToLowerInvariant(this.ninjas[j].Word[this.ninjas[j].GuessedLetters+1]) == c )
					{
						this.ninjas[j].GuessedLetters += 2;
					}
					else
					{
						// A wrong letter drops all progress on this word and lets the next key
						// pick any ninja.
						this.needToGetNewNinjaEnemyIndex = true;
						this.ninjas[j].GuessedLetters = 0;
						fightManager.PlayAudio("Ninjas/sfx_ninjas_player_mistake", FightManager.PLAYER_NINJAS, 1.0f);
						--lettersCorrect;
					}

					if( this.ninjas[j].GuessedLetters == 0 ) // fixes error when deleting all the letters of word 
					{
						this.ninjas[j].WordLabel.text = this.ninjas[j].Word;
					}
					else if( ninjas[j].GuessedLetters == ninjas[j].Word.Length ) // word complete
					{
						fightManager.PlayAudio("Ninjas/sfx_ninjas_player_correct", FightManager.PLAYER_NINJAS, 1.0f);
						this.ninjas[j].moveToState(NinjaEnemy.eNinjaState.Defending);
						// Completing a word while the player is still attacking another ninja
						// leaves this one in Defending without making it the attack target.
						if(attackTargetIndex == -1)
						{
							this.attackTargetIndex = this.currentNinjaEnemyIndex;
							this.playerState = ePlayerState.Idle;
						}

						this.needToGetNewNinjaEnemyIndex = true;
						this.ninjas[j].WordLabel.text = "<color=#00ff00ff>" + this.ninjas[j].Word + "</color>";
					}
					else // black, green, black
					{
						// The typed prefix is shown green and the rest in the label's default
						// colour.
						this.ninjas[j].WordLabel.text = "<color=#00ff00ff>" + this.ninjas[j].Word.Substring(0, this.ninjas[j].GuessedLetters) + "</color>" + this.ninjas[j].Word.Substring(this.ninjas[j].GuessedLetters);
					}
					
				}
				else // this should only happen if the ninja finished disappearing this frame
				{
					this.needToGetNewNinjaEnemyIndex = true;
				}
			}
		}
	}
	
	public void ExitNinjaGame()
	{
		ChangeState(eGameState.Exit);
	}
	
	public void FinishNinjaGame()
	{
		// On a won round, coins above 65 are capped while the uncollected count is kept: 80
		// collected of 100 spawned becomes 65 of 85.
		if(currentGameState == eGameState.Win && coinsCollected > 65)
		{
			// cap the coins earned at 65
			coinsSpawned = 65 + (coinsSpawned - coinsCollected);
			coinsCollected = 65;
		}
		
		endGameGui.SetActive(false);
		ChangeState(eGameState.Exit);
	}
	
	void resetSpawnTimer()
	{
		// we want to spawn ninjas quicker over time
		// we want to make a little random
		this.spawnTimer = MIN_SPAWN_TIME + SLIDING_SPAWN_TIME * (this.gameTimer / FightGameMode.MAX_GAME_TIME) + UnityEngine.Random.value * RAND_SPAWN_RANGE;
	}
	
	// Interface
	public void GotPickupable(Pickupable.PickupType p_eType)
	{
		// Only coins count; each one goes both to the round total, through the property that also
		// updates the label, and to Stats.
		switch(p_eType)
		{
			case Pickupable.PickupType.Coin:
				++CoinsCollected;
				++Stats.TotalCoinsCollectedInNinjas;
				break;
			
			default:
				break;
		}
	}

	/// <summary>
	/// A player hit drops coins and resets the streak. Any other character is a ninja being struck,
	/// which extends the streak, lets UpdatePlayer finish the strike and spawns 1 to 6 coins.
	/// </summary>
	public void HandleNinjaHit(FightManager.Characters p_eCharacter = FightManager.Characters.C_Player, bool p_bFinish = false)
	{
		Debug.Log("++++++++++++++++++++++++FightGameMode.OnHit()");
		// Handle player or ninja hit
		if(FightManager.Characters.C_Player == p_eCharacter)
		{
			// player got hit, drop coins
			for(int i=0; i < coinsCollected; ++i)
			{
				++coinsSpawned;
				ManagerBase<PickupManager>.GetInstance().Spawn(Pickupable.PickupType.Coin, this.player.transform.position, "LostInNinjas");
			}
			CoinsCollected = coinsCollected/2;
			
			comboStreak = 0;
			++ninjasFinished;
		}
		else // eChar is ninja
		{
			// ninja got hit
			
			++comboStreak;
			++ninjasDefeated;
			++Stats.TotalNinjasDefeated;
			longestStreak = (comboStreak > longestStreak) ? comboStreak : longestStreak;
			
			// do different values of collect pickups
			attackHit = true;
			// Random.Range with integer arguments excludes the upper bound, giving 1 to 6 coins.
			for(int i = UnityEngine.Random.Range(1,7); i > 0; --i)
			{
				++coinsSpawned;
				ManagerBase<PickupManager>.GetInstance().Spawn(Pickupable.PickupType.Coin, this.player.transform.position, "CreatedInNinjas");
			}
		}
	}

	public bool playerAlive()
	{
		return playerHealth > 0;
	}
	
	void refreshHeartsUI()
	{
		for(int i=0; i < MAX_HP; ++i)
		{
			// The last playerHealth hearts stay lit: with 3 max and 2 health, i >= 1 lights hearts
			// 1 and 2 and hides heart 0.
			hearts[i].enabled = (i >= MAX_HP - playerHealth);
		}
	}
	
	public void releaseNinja(int ninjaIndex)
	{
		// Clears the typing target only if it is the slot being released; the next key picks a
		// target again.
		if(currentNinjaEnemyIndex == ninjaIndex)
		{
			currentNinjaEnemyIndex = -1;
			needToGetNewNinjaEnemyIndex = true;
		}
	}
	
	public bool gameStillGoing()
	{
		return currentGameState == eGameState.Playing && gameTimer > 0.0f;
	}
}
