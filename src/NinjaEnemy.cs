/*
 * Drives one enemy ninja through a per-frame state machine in which UpdateState advances the
 * current eNinjaState and moves the actor's local position by moveVelocity times frame time. A
 * spawned ninja falls until it reaches standing height, then approaches the player, pauses, and
 * attacks if it is within ATTACK_DIST_SQR. When the round ends or an attack finishes with the
 * player alive, makeNinjaLeave starts a smoke bomb. Leaving then resets the ninja to its start
 * slot and Wait. The actor, word label, player and game mode must be set before the acting states
 * run.
 */
using UnityEngine;
using UnityEngine.UI;

public class NinjaEnemy 
{

	public enum eNinjaState
	{
		Wait = 0,
		Spawning,
		Moving,
		Attacking,
		Defending,
		Leaving,
		Flying,
	};	

	private eNinjaState ninjaState = eNinjaState.Wait;

	private string word = string.Empty;
	private CharacterScript actor = null;
	private FightManager.Characters eChar = FightManager.Characters.C_NumOfActors;
	private Text wordLabel = null;
	private int guessedLetters = 0;
	private bool mistake = false;
	private Vector3 moveVelocity = Vector3.zero;
	private bool delayAttack = false;
	private float delayLeft = 0.0f;
	private bool currentlyFightingPlayer = false;
	private string ninjaName = string.Empty;
	private FightManager fightManager = null;
	private CharacterScript thePlayer = null;
	private FightGameMode fightGameMode = null;
	private int ninjaIndex = 0;

	public NinjaEnemy()
	{

	}

	public CharacterScript Actor
	{
		get {return actor;}
		set {actor = value;}
	}

	public FightManager.Characters EChar
	{
		get {return eChar;}
		set {eChar = value;}
	}

	public string Word
	{
		get {return word;}
		set {word = value;}
	}
	
	public Text WordLabel
	{
		get {return wordLabel;}
		set {wordLabel = value;}
	}

	public int GuessedLetters
	{
		get {return guessedLetters;}
		set {guessedLetters = value;}
	}
	
	public bool Mistake
	{
		get {return mistake;}
		set {mistake = value;}
	}

	public Vector3 MoveVelocity
	{
		get {return moveVelocity;}
		set {moveVelocity = value;}
	}

	public bool DelayAttack
	{
		set {delayAttack = value;}
	}

	public bool CurrentlyFightingPlayer
	{
		set {currentlyFightingPlayer = value;}
	}

	public string NinjaName
	{
		get {return ninjaName;}
		set {ninjaName = value;}
	}

	public int NinjaIndex
	{
		set {ninjaIndex = value;}
	}

	// Use this for initialization
	void Start()
	{
		fightManager = FightManager.GetInstance();
	}

	public void UpdateState()
	{
		if (ninjaState == eNinjaState.Attacking)
		{
			// Once the attack animation ends, the game mode handles the hit and the word is
			// hidden. The ninja leaves only if the player is still alive.
			if (actor.IsAttacking() == false)
			{
				fightGameMode.HandleNinjaAttack();
				wordLabel.enabled = false;
				if (fightGameMode.playerAlive())
				{
					makeNinjaLeave();
				}
			}
		}
		else if (ninjaState == eNinjaState.Defending)
		{
			Vector3 newPos = actor.transform.localPosition;
			newPos += moveVelocity * Time.deltaTime;

			Vector3 playerDiff = newPos - thePlayer.transform.localPosition;
			// A step that would end inside attack range is pushed back out to exactly ATTACK_DIST
			// from the player along the same direction.
			if (playerDiff.sqrMagnitude < FightGameMode.ATTACK_DIST_SQR)
			{
				playerDiff.Normalize();
				playerDiff *= FightGameMode.ATTACK_DIST;
				newPos = thePlayer.transform.localPosition + playerDiff;
				actor.transform.localPosition = newPos;
			}

			// Defending lasts a single frame, because the ninja starts leaving straight after the
			// range check.
			makeNinjaLeave();
		}
		else if (ninjaState == eNinjaState.Flying)
		{
			Debug.Log("Ninja '" + ninjaName + "' is in Flying state...");
		}
		else if (ninjaState == eNinjaState.Leaving)
		{
			// Waits for the smoke bomb to finish. The actor then goes to NINJA0_START for index 0
			// or NINJA1_START for any other index, and the game mode frees its slot.
			if (actor.IsSmokeBombing() == false)
			{
				actor.transform.localPosition = (ninjaIndex == 0) ? FightManager.NINJA0_START : FightManager.NINJA1_START;
				moveToState(eNinjaState.Wait);
				actor.StopAnim("SmokeBomb");
				fightGameMode.releaseNinja(ninjaIndex);
			}
		}
		else if (ninjaState == eNinjaState.Moving)
		{
			Vector3 newPos = actor.transform.localPosition;
			
			//still playing
			if (fightGameMode.gameStillGoing())
			{
				// While delayAttack is set the ninja stands still. Once delayLeft drops below zero
				// outside Fall and Falling, it attacks if in range; otherwise it resumes sneaking
				// with the delay cleared.
				if (delayAttack)
				{
					delayLeft -= Time.deltaTime;
					if (delayLeft < 0.0f && !actor.IsState("Fall") && !actor.IsState("Falling"))
					{
						delayAttack = false;
						//if its close enough start the attack
						if ((newPos - thePlayer.transform.localPosition).sqrMagnitude <= FightGameMode.ATTACK_DIST_SQR)
						{
							moveToState(eNinjaState.Attacking);
							Debug.Log("Ninja '" + ninjaName + "' is now attacking");
							actor.Attack(FightManager.Characters.C_Player, true);

							fightGameMode.releaseNinja(ninjaIndex);
						}
						else
						{
							actor.ForceAnim("Sneaking");
						}
					}
				}
				else
				{
					newPos += moveVelocity * Time.deltaTime;
					Vector3 playerDiff = newPos - thePlayer.transform.localPosition;
					if (playerDiff.sqrMagnitude <= FightGameMode.ATTACK_DIST_SQR)
					{
						playerDiff.Normalize();
						// Reaching range snaps the ninja to 1.79 units from the player and starts
						// a 0.5 s pause, so the attack check happens on a later frame.
						playerDiff *= 1.79f;
						newPos = thePlayer.transform.localPosition + playerDiff;

						//stop moving
						delayAttack = true;
						delayLeft = 0.5f;
						actor.StopAnim("Sneaking");
					}
					
					actor.transform.localPosition = newPos;
				}
			}
			else
			{
				makeNinjaLeave();
			}
		}
		else if (ninjaState == eNinjaState.Spawning)
		{
			//add gravity
			moveVelocity += Time.deltaTime * FightManager.GRAVITY;
			//set the actors position
			Vector3 newPos = actor.transform.localPosition;
			newPos += moveVelocity * Time.deltaTime;

			//if it has landed stop falling
			if (newPos.y <= FightManager.STANDING_HEIGHT)
			{
				// On landing, the falling velocity is replaced by a direction toward the player,
				// so gravity stops acting on the ninja.
				newPos.y = FightManager.STANDING_HEIGHT;

				//set movement direction
				Vector3 velocityDiff = thePlayer.transform.localPosition - newPos;
				velocityDiff.Normalize();
				// Approach speed depends on the timer. It is 1.5 at GameTimer 45, 2.0 at 22.5 and
				// 2.5 at 0, and drops below 1.5 above 45.
				velocityDiff = velocityDiff * (FightGameMode.MIN_MOVE_SPEED + (FightGameMode.MAX_MOVE_SPEED - FightGameMode.MIN_MOVE_SPEED) * (1.0f - fightGameMode.GameTimer / FightGameMode.MAX_GAME_TIME));
				moveVelocity = velocityDiff;
				actor.StopAnim("Fall");
				//game ended
				if (fightGameMode.CurrentGameState != FightGameMode.eGameState.Playing || fightGameMode.GameTimer <= 0.0f)
				{
					// If the round is already over, Moving is set only so that makeNinjaLeave can
					// switch to Leaving at once. Otherwise the word appears and a 1 s pause
					// precedes the first range check.
					moveToState(eNinjaState.Moving);
					makeNinjaLeave();
				}
				else
				{
					delayAttack = true;
					delayLeft = 1.0f;
					wordLabel.enabled = true;
					moveToState(eNinjaState.Moving);
				}
			}
			
			actor.transform.localPosition = newPos;
		}
	}

	public void makeNinjaLeave()
	{
		// Works from any state. Zeroing the velocity keeps the ninja still while the smoke plays,
		// and the Leaving branch completes the exit.
		actor.ForceAnim("SmokeBomb");
		moveToState(eNinjaState.Leaving);
		wordLabel.enabled = false;
		moveVelocity = Vector3.zero;
	}

	public eNinjaState currentNinjaState()
	{
		return ninjaState;
	}

	public void moveToState(eNinjaState state)
	{
		ninjaState = state;
	}

	public bool canLeave()
	{
		// An idle ninja, one already exiting, or one still falling reports false.
		return (ninjaState != eNinjaState.Wait && ninjaState != eNinjaState.Leaving && ninjaState != eNinjaState.Spawning);
	}

	public void setFightGameModeParent(FightGameMode fgm)
	{
		fightGameMode = fgm;
	}

	public void setPlayerReference(CharacterScript player)
	{
		thePlayer = player;
	}
}
