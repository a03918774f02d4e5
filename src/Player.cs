/*
 * Drives the player character as a per-frame state machine: Update branches on playerState to
 * idle, dash toward a ninja, punch, flinch, walk back home and hold the end-of-game pose, setting
 * Animator bools and triggers and Character mouth states as it goes. Other game code starts
 * transitions through moveToNinjaAtPosition, TakeDamage and MovePlayerBackToStart. initialize must
 * run first, because it stores the GUIWrangler, sets the starting hearts and records the home
 * position that the Return state walks back to. Sounds go through PlaySound, which picks clips by
 * the character's gender and plays one after a per-type delay, cancelling any clip still waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Scene references assigned in the Inspector; Update, TakeDamage, PlaySound and the reset
    /// methods use them without null checks, so each must be set before the player runs.
    /// </summary>
    [Header("Managers")]
    [SerializeField] PickupsManager     pickupsManager; 
    [SerializeField] GameLoop           gameloop;
    [SerializeField] NinjasUI           ninjasUI;
    [SerializeField] AudioManager       audioManager;
    [SerializeField] Character          character;
    [SerializeField] UpgradesManager    upgradeManager;
    [SerializeField] MissionsManager    missionsManager;
  
    /// <summary>
    /// Not serialized; it is filled in through PlayerBodyAnim. Only the Idle branch of Update
    /// checks it and playerHeadAnim for null; the other states call them directly.
    /// </summary>
    Animator            playerBodyAnim;
    [SerializeField] GameObject playerHolder;

    Animator            playerHeadAnim;
    [Header("Player Hit Effects")]
    [SerializeField] Animator           HitAnimator;

    /// <summary>
    /// Played at the top of TakeDamage, so it fires on every hit, including the one that empties
    /// the hearts.
    /// </summary>
    [SerializeField] ParticleEnabler    PS_loseHeart;
    [SerializeField] ParticleEnabler    PS_levelUp;

    [Header("Player Audio")]
    [SerializeField] AudioItem          HeartLossAudioItem;

    int                 currPlayerIdle;
    /// <summary>
    /// Bounds for the random idle index. Random.Range(int, int) excludes its upper bound, so
    /// regular bodies get 0 to 4 and wrestler bodies 0 to 7, building trigger names Idle0 to Idle4
    /// or Idle0 to Idle7.
    /// </summary>
    int                 minIdle       = 0;
    int                 minIdle_wrestler       = 0;
    float               psDespawnTime = 0.5f;

    string              currentIdleName = string.Empty;
    int                 maxIdle       = 5;
    int                 maxIdle_wrestler       = 8;
    /// <summary>
    /// idleTime is the running countdown in seconds and _idleTime the value it is reset to, giving
    /// 8.5 seconds between random idle poses on the main menu.
    /// </summary>
    float               idleTime = 8.5f;
    float               _idleTime = 8.5f;

    /// <summary>
    /// Seconds left before a switched mouth returns to Idle. It is set from outside through
    /// SwitchMouthTime and only counts down while in the Idle state with MouthSwitched set.
    /// </summary>
    float               switchMouthTime = 0.0f;

    /// <summary>
    /// Set when the Return walk reaches home. The EndGame state needs both this flag and a
    /// game-over state before it plays Victory or Defeated, then clears it.
    /// </summary>
    bool                endGame;

    /// <summary>
    /// MAX_HEARTS is static, so it is already 3 when this instance field is initialized. initialize
    /// and resetForNextRound overwrite the value, using MAX_HEARTS_POWERUP3 (5) when PowerUp3 is
    /// the active upgrade.
    /// </summary>
    int                 playerHealth = MAX_HEARTS;
    /// <summary>
    /// Public and writable static. A new value is shared by every Player and takes effect at the
    /// next initialize or resetForNextRound, not for a round already under way.
    /// </summary>
    public static int   MAX_HEARTS = 3;
    public static int    MAX_HEARTS_POWERUP3 = 5;

    /// <summary>
    /// Transitions in Update: Moving becomes Attacking on arrival, and Attacking becomes Idle when
    /// attackTime runs out. Flinch lasts one frame and then drops to Idle. Return becomes EndGame
    /// at home, and EndGame becomes Idle once a game-over pose has been played.
    /// </summary>
    public enum ePlayerState
    {
        Idle,
        Moving,
        Attacking,
        Flinch,
        Return,
        EndGame
    }

    ePlayerState        playerState = ePlayerState.Idle;


    /// <summary>
    /// Captured from the transform in initialize. Until then it stays Vector3.zero, which is where
    /// the Return state would walk to.
    /// </summary>
    Vector3             homePosition = Vector3.zero;
    GUIWrangler         guiWrangler;

    /// <summary>
    /// World units per second for both the dash and the return walk. At 60 frames per second each
    /// frame moves about 20 × 0.0167 ≈ 0.33 units.
    /// </summary>
    float               moveSpeed = 20.0f;
    /// <summary>
    /// The dash stops as soon as the next step would land within 1.5 units of the target. For
    /// example, at x = 8.4 with a 0.4 step toward target 10, the stepped x would be 8.8 (1.2 away),
    /// so the player stays at 8.4 and punches from there.
    /// </summary>
    float               ninjaBufferDistance = 1.5f;
    /// <summary>
    /// Once within 0.5 units of home on the x axis, the return walk snaps exactly onto
    /// homePosition.
    /// </summary>
    float               returnBufferDistance = 0.5f;

    /// <summary>
    /// Only the x coordinate is targeted; the dash leaves y and z untouched.
    /// </summary>
    float               targetXPosition;
    [HideInInspector]
    public bool         ninjaBeingThrown;

    /// <summary>
    /// One-shot flag: the Moving arrival step sets it, and the Attacking branch clears it on its
    /// first frame, so that branch's trigger block runs at most once per attack.
    /// </summary>
    bool                canAttack = true;
    /// <summary>
    /// Counts down through the Attacking state. When it reaches zero, pickupsManager.OnHit is
    /// called and the state returns to Idle. _attackTime holds the 0.5-second reset value.
    /// </summary>
    float               attackTime  = 0.5f;
    float               despawnTime = 1.0f;
    float               _attackTime = 0.5f;

    /// <summary>
    /// Fetched in Start from the same GameObject. It is the only source StartSoundClip plays
    /// through, so a new clip replaces whatever it was playing.
    /// </summary>
    AudioSource                 audioSource;
    /// <summary>
    /// The gender the currIdle/currPunch/currFlinch clips were last loaded for;
    /// DetermineGenderedClips compares it with the character's current gender.
    /// </summary>
    CharacterManager.CharacterGender          currentGender;
    /// <summary>
    /// Per-gender clip slots. Idle5 to Idle7 are non-null only after loading the Wrestler01 set;
    /// every other listed gender sets them to null.
    /// </summary>
    AudioClip           currIdle0;
    AudioClip           currIdle1;
    AudioClip           currIdle2;
    AudioClip           currIdle3;
    AudioClip           currIdle4;
    AudioClip           currIdle5;
    AudioClip           currIdle6;
    AudioClip           currIdle7;
    AudioClip           currPunch;
    AudioClip           currFlinch;

    /// <summary>
    /// Arms the mouth-revert countdown in the Idle state; cleared when the mouth is switched back
    /// to Idle.
    /// </summary>
    bool                mouthSwitched;

    #region Properties
    public Animator PlayerBodyAnim
    {
        get
        { return playerBodyAnim; }
        set
        { playerBodyAnim = value; }
    }
    public GameObject PlayerHolder
    {
        get
        { return playerHolder; }
        set
        { playerHolder = value; }
    }

    public Animator PlayerHeadAnim
    {
        get
        { return playerHeadAnim; }
        set
        { playerHeadAnim = value; }
    }

    public ParticleEnabler PS_LoseHeart
    {
        get
        { return PS_loseHeart; }
        set
        { PS_loseHeart = value; }
    }
    /// <summary>
    /// Works together with MouthSwitched: a caller sets a duration here and sets MouthSwitched to
    /// true, and Update then returns the mouth to Idle once the time has run out.
    /// </summary>
    public float SwitchMouthTime
    {
        get
        { return switchMouthTime; }
        set
        { switchMouthTime = value; }
    }

    /// <summary>
    /// Read-only. Outside code changes state only through moveToNinjaAtPosition, TakeDamage and
    /// MovePlayerBackToStart.
    /// </summary>
    public ePlayerState PlayerState
    {
        get
        { return playerState; }
    }

    public int PlayerHealth
    {
        get
        { return playerHealth; }
    }

    public bool MouthSwitched
    {
        get
        { return mouthSwitched; }
        set
        { mouthSwitched = value; }
    }

    #endregion

    void Start()
    {
        // PlaySound's coroutine plays through this source, so sounds requested before Start would
        // hit a null audioSource.
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Retried every frame until the Character reports a body, so a body that fails to load
        // triggers LoadCharacter again on each frame.
        if (character.body == null)
        {
            character.LoadCharacter(character.CharBodyType);
        }

        if (playerState == ePlayerState.Idle)
        {
            // Turn talk off when you are in idle state
            if (character.GetCharMouthAnim != CharacterManager.MouthAnims.Idle && MouthSwitched)
            {
                // The countdown runs only while the mouth is not Idle and MouthSwitched is set.
                // For example, with 0.5 seconds set, the mouth reverts on the first frame after
                // half a second.
                switchMouthTime -= Time.deltaTime;
                if (switchMouthTime < 0 && character.GetCharMouthAnim != CharacterManager.MouthAnims.Idle)
                {
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle);
                    MouthSwitched = false;
                }
                
            }

            if (playerBodyAnim != null && playerHeadAnim != null)
            {
                // On the main menu, GameStarted is kept false so the body stays in its menu
                // animations.
                if (gameloop.getCurrGameState == GameLoop.eGameState.MainMenu)
                {
                    if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.GameStarted.ToString()))
                    {
                        playerBodyAnim.SetBool(CharacterManager.BodyAnims.GameStarted.ToString(), false);
                    }
                    // Check the ninja game panel so the player doesn't idle while it is open
                    if(!ninjasUI.NinjaPanelActive()) {
                        // Each frame with the ninja panel closed removes the frame time. After 8.5
                        // seconds a random idle plays and the count restarts at 8.5. While the
                        // panel is open, the else branch keeps resetting the timer, so closing the
                        // panel gives a fresh full wait.
                        idleTime -= Time.deltaTime;
                        if (idleTime < 0)
                        {
                            RandomizeIdleStates();
                            idleTime = _idleTime;
                        }
                    }
                    else if(idleTime != _idleTime)
                        idleTime = _idleTime;
                }
                else if (gameloop.getCurrGameState == GameLoop.eGameState.GameLoop)
                {
                    // During gameplay, GameStarted is held true while the player is idle between
                    // attacks.
                    if (!playerBodyAnim.GetBool(CharacterManager.BodyAnims.GameStarted.ToString()))
                    {
                        playerBodyAnim.SetBool(CharacterManager.BodyAnims.GameStarted.ToString(), true);
                    }
                }
                else if (gameloop.getCurrGameState == GameLoop.eGameState.GameOverLose ||
                   gameloop.getCurrGameState == GameLoop.eGameState.GameOverWin)
                {
                    // After a game ends, any frame spent in Idle clears GameStarted and Dashing.
                    // This includes the frame right after the EndGame state hands back to Idle.
                    if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.GameStarted.ToString()))
                    {
                        playerBodyAnim.SetBool(CharacterManager.BodyAnims.GameStarted.ToString(), false);
                    }
                    if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.Dashing.ToString()))
                    {
                        playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), false);
                    }

                }

            }
            
        }
        else if (playerState == ePlayerState.Moving)
        {
            // Steps toward targetXPosition by moveSpeed × deltaTime. If x already equals the
            // target, no step is taken, and the distance test below sends the player straight into
            // the punch.
            Vector3 pos = this.gameObject.transform.position;
            if (this.gameObject.transform.position.x < targetXPosition)
            {
                pos.x += moveSpeed * Time.deltaTime;
            }
            else if (this.gameObject.transform.position.x > targetXPosition)
            {
                pos.x -= moveSpeed * Time.deltaTime;
            }

            // The test uses the stepped position. The step is committed only while that position
            // is still more than 1.5 units from the target; otherwise the player stays put and the
            // punch begins this same frame.
            if (Mathf.Abs(pos.x - targetXPosition) > ninjaBufferDistance)
            {
                this.gameObject.transform.position = pos;
                if (!playerBodyAnim.GetBool(CharacterManager.BodyAnims.Dashing.ToString()))
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), true);
                }
                if (!playerBodyAnim.GetBool(CharacterManager.BodyAnims.EndAttack.ToString()))
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.EndAttack.ToString(), true);
                }
                if(character.GetCharMouthAnim != CharacterManager.MouthAnims.Dash)
                {
                    character.SwitchMouthState(CharacterManager.MouthAnims.Dash);
                }
            }
            else
            {
                // The punch starts here, not in Attacking. EndAttack is already true on this path,
                // which keeps the Attacking branch from playing the punch a second time. canAttack
                // is set so that branch still clears its one-shot flag.
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), false);

                if (!playerBodyAnim.GetBool(CharacterManager.BodyAnims.EndAttack.ToString()))
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.EndAttack.ToString(), true);
                }
                

                playerHeadAnim.SetTrigger(CharacterManager.HeadAnims.Attack.ToString());
                character.SwitchMouthState(CharacterManager.MouthAnims.Attack);

                HitAnimator.SetTrigger("Hit");

                PlaySound(CharacterAnimations.punch);

                playerState = ePlayerState.Attacking;
                ninjaBeingThrown = true;

                canAttack = true;  
            }
        }
        else if (playerState == ePlayerState.Attacking)
        {
            // Dashing is switched off on entry, since the Moving branch leaves it on while closing
            // in.
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.Dashing.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), false);
            }

            if (canAttack)
            {
                canAttack = false;

                // Replays the punch only if EndAttack has been cleared since Moving set it. On the
                // normal path from Moving the bool is already true and this block does nothing.
                if (!playerBodyAnim.GetBool(CharacterManager.BodyAnims.EndAttack.ToString()))
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.EndAttack.ToString(), true);

                    playerHeadAnim.SetTrigger(CharacterManager.HeadAnims.Attack.ToString());
                    character.SwitchMouthState(CharacterManager.MouthAnims.Attack);

                    HitAnimator.SetTrigger("Hit");

                    PlaySound(CharacterAnimations.punch);

                }
            }

            // At 60 frames per second the 0.5-second timer lasts about 30 frames of the Attacking
            // state.
            attackTime -= Time.deltaTime;

            if (attackTime <= 0.0f)
            {
                // Called once, on the frame the timer expires, before EndAttack is cleared and the
                // player returns to Idle.
                pickupsManager.OnHit();
                if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.EndAttack.ToString()))
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.EndAttack.ToString(), false);
                }

                playerState = ePlayerState.Idle;
                // The timer is restored only here. A later attack therefore starts from 0.5 only
                // if this flag was still set when the previous one ended.
                if (ninjaBeingThrown)
                {
                    ninjaBeingThrown = false;
                    attackTime = _attackTime;
                }
                
            }
            
        }
        // Player flinch state when hit by move
        else if (playerState == ePlayerState.Flinch)
        {
            

            // Flinch is a one-frame state: every trigger, the mouth change and the sound are
            // issued here, and the state drops to Idle in the same frame.
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.Dashing.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), false);
            }

            playerBodyAnim.SetTrigger(CharacterManager.BodyAnims.Flinch.ToString());
            playerHeadAnim.SetTrigger(CharacterManager.HeadAnims.Hit.ToString());
            character.SwitchMouthState(CharacterManager.MouthAnims.Hit);

            PlaySound(CharacterAnimations.flinch);




            playerState = ePlayerState.Idle;
        }
        else if (playerState == ePlayerState.Return)
        {
            
            // Return sets Dashing and the dash mouth every frame, not just on entry. It can be
            // entered from any state through MovePlayerBackToStart.
            if (!playerBodyAnim.GetBool(CharacterManager.BodyAnims.Dashing.ToString()))
            {
                
                Debug.Log("dashing");
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), true);
            }
            if(character.GetCharMouthAnim != CharacterManager.MouthAnims.Dash)
            {
                character.SwitchMouthState(CharacterManager.MouthAnims.Dash);
            }
            

           



            // Same stepping as the dash, but toward homePosition.x, and the position is always
            // committed before the arrival test.
            Vector3 pos = this.gameObject.transform.position;
            if (this.gameObject.transform.position.x < homePosition.x)
            {
                pos.x += moveSpeed * Time.deltaTime;
            }
            else if (this.gameObject.transform.position.x > homePosition.x)
            {
                pos.x -= moveSpeed * Time.deltaTime;
            }

            this.gameObject.transform.position = pos;

            // Example: with home at x = 0 and the player stepped to x = 0.4, the distance 0.4 is
            // within 0.5, so the transform snaps to homePosition exactly, including its y and z.
            if (returnBufferDistance >= Mathf.Abs(homePosition.x - pos.x))
            {
                this.gameObject.transform.position = homePosition;

                if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.EndAttack.ToString()))
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.EndAttack.ToString(), false);
                }
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), false);
                // Arriving home is what sets endGame. The EndGame state will not play a result
                // pose without it.
                endGame = true;
                playerState = ePlayerState.EndGame;

                Debug.Log("Player :: Returning to home position");
            }
           

        }
        else if (playerState == ePlayerState.EndGame)
        {
            // Each frame until a result pose plays, EndGame re-asserts Dashing off, EndAttack off
            // and GameStarted on. If the game is not yet over, the player simply waits here.
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.Dashing.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), false);
            }

            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.EndAttack.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.EndAttack.ToString(), false);
            }

            if (!playerBodyAnim.GetBool(CharacterManager.BodyAnims.GameStarted.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.GameStarted.ToString(), true);
            }

            // A pose plays only once the game loop reports a win or a loss and the player has
            // reached home. The Idle branch then clears GameStarted on the following frame.
            if (((gameloop.getCurrGameState == GameLoop.eGameState.GameOverLose ||
                
                    gameloop.getCurrGameState == GameLoop.eGameState.GameOverWin)
               && endGame))
            {
                
                // A loss sets the Defeated bool and a win sets Victory. These stay set until
                // ResetPlayerBools clears them.
                if (gameloop.getCurrGameState == GameLoop.eGameState.GameOverLose)
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.Defeated.ToString(), true);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Defeat);

                    Debug.Log("Player :: Defeated Animation Triggered");
                }
                else if (gameloop.getCurrGameState == GameLoop.eGameState.GameOverWin)
                {
                    playerBodyAnim.SetBool(CharacterManager.BodyAnims.Victory.ToString(), true);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Victory);

                    Debug.Log("Player :: Victory Animation Triggered");
                }
                
                // Clearing the flag and leaving EndGame makes the pose play only once per return
                // home.
                endGame = false;
                playerState = ePlayerState.Idle;

            }
           
        }

    }

    #region Main Menu
    /* I need to make sure this is only called once AFTER we get back from ninja gameplay so that we can still use animations for
     * first few idle stances
     */
    public void playerMainMenuIdle()
    {
        // Same null guard as the Idle branch of Update; this only clears GameStarted and touches
        // no other bool.
        if (playerBodyAnim != null && playerHeadAnim != null)
        {
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.GameStarted.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.GameStarted.ToString(), false);
            }
        }
    }

    #endregion

    // If user has reset gameplay reset all boolean used in body anims
    public void ResetPlayerBools()
    {
        // Clears Victory, Defeated, GiveUp and Dashing. GameStarted and EndAttack are left as they
        // are.
        if (playerBodyAnim != null && playerHeadAnim != null)
        {
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.Victory.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Victory.ToString(), false);
            }
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.Defeated.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Defeated.ToString(), false);
            }
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.GiveUp.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.GiveUp.ToString(), false);
            }
            if (playerBodyAnim.GetBool(CharacterManager.BodyAnims.Dashing.ToString()))
            {
                playerBodyAnim.SetBool(CharacterManager.BodyAnims.Dashing.ToString(), false);
            }

        }
    }

    // This method picks legit random idle stance by using random int and assigning it to a different idle state and sets an animation trigger for it
    public void RandomizeIdleStates()
    {
        // The wrestler branch is chosen by body type, while the clips come from the gender in
        // DetermineGenderedClips. Idle5 to Idle7 have sounds only when the gender is Wrestler01.
        if(character.CharBodyType == CharacterManager.CharacterType.WrestlerMale01 || 
            character.CharBodyType == CharacterManager.CharacterType.WrestlerMale02 || character.CharBodyType == CharacterManager.CharacterType.WrestlerMale03)
        {
                // Range 0 to 7. The trigger name appends the number, so 3 gives "Idle3".
                currPlayerIdle = UnityEngine.Random.Range(minIdle_wrestler, maxIdle_wrestler);
                currentIdleName = CharacterManager.BodyAnims.Idle.ToString() + currPlayerIdle;
                playerBodyAnim.SetTrigger(currentIdleName);

                Debug.Log("Chosen Idle State is " + currentIdleName);

                // 0 is matched through minIdle_wrestler and 7 through maxIdle_wrestler − 1, so
                // each index from 0 to 7 gets its own sound and mouth state.
                if (currPlayerIdle == minIdle_wrestler)
                {
                    PlaySound(CharacterAnimations.Idle0);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle0);
                }
                else if (currPlayerIdle == 1)
                {
                    PlaySound(CharacterAnimations.Idle1);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle1);
                }
        
                else if (currPlayerIdle == 2)
                {
                    PlaySound(CharacterAnimations.Idle2);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle2);
                }

                else if (currPlayerIdle == 3)
                {
                    PlaySound(CharacterAnimations.Idle3);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle3);
                }
                else if (currPlayerIdle == 4)
                {
                    PlaySound(CharacterAnimations.Idle4);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle4);
                }
                 else if (currPlayerIdle == 5)
                {
                    PlaySound(CharacterAnimations.Idle5);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle5);
                }
                 else if (currPlayerIdle == 6)
                {
                    PlaySound(CharacterAnimations.Idle6);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle6);
                }
                 else if (currPlayerIdle == maxIdle_wrestler - 1)
                {
                    PlaySound(CharacterAnimations.Idle7);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle7);
                }
            
        
        }
        else
        {
                // Range 0 to 4 for all other body types.
                currPlayerIdle = UnityEngine.Random.Range(minIdle, maxIdle);
                currentIdleName = CharacterManager.BodyAnims.Idle.ToString() + currPlayerIdle;
                playerBodyAnim.SetTrigger(currentIdleName);
                // This Attack mouth is always replaced a few lines below, because each index from
                // 0 to 4 has its own branch (4 through maxIdle − 1).
                character.SwitchMouthState(CharacterManager.MouthAnims.Attack);
                Debug.Log("Chosen Idle State is " + currentIdleName);
                if (currPlayerIdle == minIdle)
                {
                    PlaySound(CharacterAnimations.Idle0);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle0);
                }
                else if (currPlayerIdle == 1)
                {
                    PlaySound(CharacterAnimations.Idle1);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle1);
                }
        
                else if (currPlayerIdle == 2)
                {
                    PlaySound(CharacterAnimations.Idle2);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle2);
                }

                else if (currPlayerIdle == 3)
                {
                    PlaySound(CharacterAnimations.Idle3);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle3);
                }
                else if (currPlayerIdle == maxIdle - 1)
                {
                    PlaySound(CharacterAnimations.Idle4);
                    character.SwitchMouthState(CharacterManager.MouthAnims.Idle4);
            
                }
            
            }
        }
        

    public void TakeDamage(int heartsOfDamage)
    {
        // Plays before the health check, so even a killing hit shows the lost-heart effect.
        PS_loseHeart.PlayPs();
        playerHealth -= heartsOfDamage;

        // Clamping lets isDead test for exactly zero. For example, 1 heart minus 2 damage gives
        // −1, which is stored as 0.
        if (playerHealth <= 0)
        {
            playerHealth = 0;
            Debug.Log("Player.TakeDamage():: Player Dead, game over.");
        }
        else
        {
            // A killing hit skips this branch: no flinch, no heart-loss sound and no
            // survived-attack count. A dash or attack under way is not cut short by the flinch.
            missionsManager.AttacksSurvived++;
            if (playerState != ePlayerState.Moving && playerState != ePlayerState.Attacking)
                playerState = ePlayerState.Flinch;
            HeartLossAudioItem.PlaySound(audioManager.heartLoss1SoundClip);
        }
        // Reached for both outcomes. guiWrangler is only set in initialize, so TakeDamage depends
        // on initialize having run first.
        guiWrangler.setHeartsValue(playerHealth);
    }

    public void initialize(GUIWrangler gw) {
        // Must run before TakeDamage and before any Return walk, since both rely on what is stored
        // here.
        guiWrangler = gw;
        if ( upgradeManager.ActiveUpgrade == UpgradesManager.Upgrade.PowerUp3 ) {
            playerHealth = MAX_HEARTS_POWERUP3;
        } else { 
            playerHealth = MAX_HEARTS;
        }
        guiWrangler.setHeartsValue(playerHealth);
        // Whatever position the player has when initialize runs becomes the spot the Return state
        // walks back to.
        homePosition = this.gameObject.transform.position;
    }

    public bool isDead()
    {
        // Relies on TakeDamage clamping health to zero; a negative value would never reach this
        // point.
        return (playerHealth == 0);
    }

    //reset health etc, call at the end of a round before the next begins
    public void resetForNextRound()
    {
        // Unlike initialize, this neither updates the GUI heart display nor captures a new home
        // position.
        if ( upgradeManager.ActiveUpgrade == UpgradesManager.Upgrade.PowerUp3 )
        {
            playerHealth = MAX_HEARTS_POWERUP3;
        }
        else
        {
            playerHealth = MAX_HEARTS;
        }
    }

    public void moveToNinjaAtPosition(float ninjaX)
    {
        // A call during a dash is ignored, so the target cannot change mid-dash. Calls from any
        // other state start a new dash, including during Attacking, where attackTime keeps
        // whatever was left of it.
        if (playerState != ePlayerState.Moving)
        {
            playerState = ePlayerState.Moving;
            targetXPosition = ninjaX;
        }
    }



    #region Audio Control
    public enum CharacterAnimations
    {
        Idle0,
        Idle1,
        Idle2,
        Idle3,
        Idle4,
        Idle5,
        Idle6,
        Idle7,
        punch,
        flinch
    }

    public void PlaySound(CharacterAnimations animationType)
    {
        // With sound effects off, nothing happens, not even the gender clip refresh or the
        // cancelling of a pending clip.
        if(audioManager.SFXEnabled)
        {
            DetermineGenderedClips();
            // Cancels a clip still waiting out its delay. For example, an idle clip queued 1.25
            // seconds ahead is dropped if a punch is requested 0.3 seconds later.
            StopAllCoroutines();
            AudioClip clip = null;

            // Delays before playback: Idle0 waits 1.25 s, Idle1 0.6 s, the punch 0.2 s, and every
            // other type 0.5 s.
            if(animationType == CharacterAnimations.Idle0)
            {
                clip = currIdle0; 
                StartCoroutine(StartSoundClip(clip, 1.25f));
            }
            else if(animationType == CharacterAnimations.Idle1)
            {
                clip = currIdle1; 
                StartCoroutine(StartSoundClip(clip, 0.6f));
            }
            else if(animationType == CharacterAnimations.Idle2)
            {
                clip = currIdle2; 
                StartCoroutine(StartSoundClip(clip, 0.5f));
            }
            else if(animationType == CharacterAnimations.Idle3)
            {
                clip = currIdle3; 
                StartCoroutine(StartSoundClip(clip, 0.5f));
            }
            else if(animationType == CharacterAnimations.Idle4)
            {
                clip = currIdle4; 
                StartCoroutine(StartSoundClip(clip, 0.5f));
            }
            else if(animationType == CharacterAnimations.Idle5)
            {
                clip = currIdle5; 
                StartCoroutine(StartSoundClip(clip, 0.5f));
            }
            else if(animationType == CharacterAnimations.Idle6)
            {
                clip = currIdle6; 
                StartCoroutine(StartSoundClip(clip, 0.5f));
            }
            else if(animationType == CharacterAnimations.Idle7)
            {
                clip = currIdle7; 
                StartCoroutine(StartSoundClip(clip, 0.5f));
            }
            else if(animationType == CharacterAnimations.punch)
            {
                clip = currPunch; 
                StartCoroutine(StartSoundClip(clip, 0.2f));
            }
            else if(animationType == CharacterAnimations.flinch)
            {
                clip = currFlinch; 
                StartCoroutine(StartSoundClip(clip, 0.5f));
            }
            else
            {
                // Each named CharacterAnimations value has a branch above, so only an out-of-range
                // cast value reaches this log.
                Debug.Log("CharacterAudio :: animation type does not exist, sound clip is coming up as null.");
            }
        }
    }

    private IEnumerator StartSoundClip(AudioClip clip, float waitTime)
    {
        // After the wait, the clip is assigned to the shared source and played, replacing anything
        // that source was playing.
        yield return new WaitForSeconds(waitTime);
        audioSource.clip = clip;
        audioSource.Play();
        Debug.Log("Player :: animation clip " + audioSource.clip.name + " is playing");
    }
    #endregion

    #region Game Play Restart / End
    /* Playes walks back to home position if garnaplay is restarted or ends */
    public void MovePlayerBackToStart()
    {
        Debug.Log("Returning Player to Start");
        // Only the state changes here; the walk, snap and result pose all happen in Update.
        playerState = ePlayerState.Return;
    }
    #endregion

    #region Player Change Audio
    /* Updates clips to match new character */
    void DetermineGenderedClips()
    {
        CharacterManager.CharacterGender newGender = character.Gender;
        // Clips are reloaded when the gender has changed or is still None. A gender not listed
        // below leaves every slot and currentGender unchanged, so the test repeats on each call.
        if(currentGender != newGender || currentGender == CharacterManager.CharacterGender.None)
        {
            Debug.Log("Player :: character gender is " +  newGender +  " switching animation sounds to match");
            // Each branch loads that gender's five idle clips, punch and flinch. Only Wrestler01
            // also fills Idle5 to Idle7.
            if(newGender == CharacterManager.CharacterGender.Alien01)
            {
                currentGender = CharacterManager.CharacterGender.Alien01;
                currIdle0 = audioManager.alienIdle0;
                currIdle1 = audioManager.alienIdle1;
                currIdle2 = audioManager.alienIdle2;
                currIdle3 = audioManager.alienIdle3;
                currIdle4 = audioManager.alienIdle4;
                currIdle5 = null;
                currIdle6 = null;
                currIdle7 = null;
                currPunch = audioManager.alienPunch;
                currFlinch = audioManager.alienFlinch;
            }
            else if(newGender == CharacterManager.CharacterGender.Female01)
            {
                currentGender = CharacterManager.CharacterGender.Female01;
                currIdle0 = audioManager.femaleIdle0;
                currIdle1 = audioManager.femaleIdle1;
                currIdle2 = audioManager.femaleIdle2;
                currIdle3 = audioManager.femaleIdle3;
                currIdle4 = audioManager.femaleIdle4;
                currIdle5 = null;
                currIdle6 = null;
                currIdle7 = null;
                currPunch = audioManager.femalePunch;
                currFlinch = audioManager.femaleFlinch;
            }
            else if(newGender == CharacterManager.CharacterGender.MaleOld)
            {
                currentGender = CharacterManager.CharacterGender.MaleOld;
                currIdle0 = audioManager.maleOldIdle0;
                currIdle1 = audioManager.maleOldIdle1;
                currIdle2 = audioManager.maleOldIdle2;
                currIdle3 = audioManager.maleOldIdle3;
                currIdle4 = audioManager.maleOldIdle4;
                currIdle5 = null;
                currIdle6 = null;
                currIdle7 = null;
                currPunch = audioManager.maleOldPunch;
                currFlinch = audioManager.maleOldFlinch;
            }
            else if(newGender == CharacterManager.CharacterGender.MaleYoung01)
            {
                currentGender = CharacterManager.CharacterGender.MaleYoung01;
                currIdle0 = audioManager.maleYoungIdle0;
                currIdle1 = audioManager.maleYoungIdle1;
                currIdle2 = audioManager.maleYoungIdle2;
                currIdle3 = audioManager.maleYoungIdle3;
                currIdle4 = audioManager.maleYoungIdle4;
                currIdle5 = null;
                currIdle6 = null;
                currIdle7 = null;
                currPunch = audioManager.maleYoungPunch;
                currFlinch = audioManager.maleYoungFlinch;
            }
            else if(newGender == CharacterManager.CharacterGender.Robot01)
            {
                currentGender = CharacterManager.CharacterGender.Robot01;
                currIdle0 = audioManager.robotIdle0;
                currIdle1 = audioManager.robotIdle1;
                currIdle2 = audioManager.robotIdle2;
                currIdle3 = audioManager.robotIdle3;
                currIdle4 = audioManager.robotIdle4;
                currIdle5 = null;
                currIdle6 = null;
                currIdle7 = null;
                currPunch = audioManager.robotPunch;
                currFlinch = audioManager.robotFlinch;
            }
            else if(newGender == CharacterManager.CharacterGender.Skeleton01)
            {
                currentGender = CharacterManager.CharacterGender.Skeleton01;
                currIdle0 = audioManager.skeletonIdle0;
                currIdle1 = audioManager.skeletonIdle1;
                currIdle2 = audioManager.skeletonIdle2;
                currIdle3 = audioManager.skeletonIdle3;
                currIdle4 = audioManager.skeletonIdle4;
                currIdle5 = null;
                currIdle6 = null;
                currIdle7 = null;
                currPunch = audioManager.skeletonPunch;
                currFlinch = audioManager.skeletonFlinch;
            }
            else if(newGender == CharacterManager.CharacterGender.Troll01)
            {
                currentGender = CharacterManager.CharacterGender.Troll01;
                currIdle0 = audioManager.trollIdle0;
                currIdle1 = audioManager.trollIdle1;
                currIdle2 = audioManager.trollIdle2;
                currIdle3 = audioManager.trollIdle3;
                currIdle4 = audioManager.trollIdle4;
                currIdle5 = null;
                currIdle6 = null;
                currIdle7 = null;
                currPunch = audioManager.trollPunch;
                currFlinch = audioManager.trollFlinch;
            }
            else if(newGender == CharacterManager.CharacterGender.Wrestler01)
            {
                currentGender = CharacterManager.CharacterGender.Wrestler01;
                currIdle0 = audioManager.wrestlerIdle0;
                currIdle1 = audioManager.wrestlerIdle1;
                currIdle2 = audioManager.wrestlerIdle2;
                currIdle3 = audioManager.wrestlerIdle3;
                currIdle4 = audioManager.wrestlerIdle4;
                currIdle5 = audioManager.wrestlerIdle5;
                currIdle6 = audioManager.wrestlerIdle6;
                currIdle7 = audioManager.wrestlerIdle7;
                currPunch = audioManager.wrestlerPunch;
                currFlinch = audioManager.wrestlerFlinch;
            }
        }
    }
    #endregion

    public void OnGamePause()
    {
        // Stops the character's animations. The manager instance is told OnPlayStop only when one
        // exists, and OnGameContinue reverses both steps.
        character.TurnAnimsOff();
        if (SelneTraManager.instance != null)
        {
            SelneTraManager.instance.OnPlayStop();
        }
    }

    public void OnGameContinue()
    {
        character.TurnAnimsOn();
        if (SelneTraManager.instance != null)
        {
            SelneTraManager.instance.OnPlayStart();
        }
    }

    public void PlayLevelUpPS()
    {
        PS_levelUp.PlayPs();
    }

}
