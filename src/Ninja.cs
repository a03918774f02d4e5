/*
 * Drives one enemy ninja through a per-frame state machine in Update: spawn and fall to the floor,
 * sneak toward the player, then attack and leave, get defeated and thrown, or get trapped. Each
 * time it is reused it loads a random body and head prefab and a matching set of voice clips.
 * External code must call initialize first, then spawn whenever isReadyToSpawn is true;
 * assignWord, defeatNinja and trapNinja then change what happens next. Timed states count a
 * working copy down each frame, and the underscored twin holds the value to restore. Nothing
 * advances while the game loop is paused.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance is reused for many spawns; state returns to Waiting at homePosition instead of the
/// object being destroyed.
/// </summary>
public class Ninja : MonoBehaviour
{
    /**************************NINJA MANAGERS***************************/
    [SerializeField]
    MissionsManager missionsManager;
    /// <summary>
    /// Its Pause flag gates all of Update, and its game state decides whether Waiting clears the
    /// loaded models.
    /// </summary>
    [SerializeField]
    GameLoop gameLoop;
    /// <summary>
    /// Supplies the SFXEnabled switch and the male and female clip sets copied into the curr*
    /// fields.
    /// </summary>
    [SerializeField]
    AudioManager audioManager;
    /// <summary>
    /// SpawnTrap receives this Ninja when trapNinja succeeds.
    /// </summary>
    [SerializeField]
    TrapManager trapManager;
    /// <summary>
    /// Serialized reference read only for PlayerState; thePlayer, set in initialize, is used for
    /// position, damage and the thrown flag.
    /// </summary>
    [SerializeField]
    Player player;
    [SerializeField]
    ParticleEnabler incorrectWordPS;
    [SerializeField]
    ParticleEnabler correctWordPS;

    /**************************NINJA ANIMATOR***************************/
    [Header("Ninja Animators")]
    [SerializeField]
    Animator bodyAnimator;
    [SerializeField]
    Animator headAnimator;
    [SerializeField]
    GameObject ninjaHolder;
    /// <summary>
    /// Runtime instances built by InstantiateNewNinja; they are destroyed and nulled before a new
    /// pair is loaded so models never stack under ninjaHolder.
    /// </summary>
    GameObject ninjaBody;
    GameObject ninjaHead;
    [SerializeField]
    NinjaPosition ninjaPosition;
    /// <summary>
    /// Set by trapNinja; the Trapped branch needs it plus a sprung trap before moving on.
    /// </summary>
    bool trapSpawned = false;

    /**************************NINJA WORDLABELS***************************/
    [Header("Ninja Word Labels")]
    [SerializeField]
    GameObject NinjaWordLabel;
    [SerializeField]
    GameObject NinjaIncorrectWordLabel;
    [SerializeField]
    GameObject NinjaSelectedLabel;
    /// <summary>
    /// Keys for PlaySound; Attack0 to Attack3 line up with the numbers Update picks for the
    /// "Attack"+n animator trigger.
    /// </summary>
    public enum NinjaAnimations
    {
        Attack0,
        Attack1,
        Attack2,
        Attack3,
        flinch,
        thrown
    }
    /**************************HIT EFFECTS ANIMATOR***************************/
    [Header("Ninja Hit Effects Animator")]
    [SerializeField]
    Animator hitEffectAnimator;

    /// <summary>
    /// Side of the screen this ninja occupies; InstantiateNewNinja mirrors the body from it.
    /// </summary>
    public NinjaPosition Position {
        get {
            return ninjaPosition;
        }
    }

    /// <summary>
    /// Public setter lets the trap reference be supplied; the Trapped branch waits on
    /// trap.TrapSprung and stays put while it is null.
    /// </summary>
    public Trap Trap {
        get {
            return trap;
        }
        set {
            trap = value;
        }
    }

    public string NinjaWord {
        get {
            return ninjaWord;
        }
    }

    /// <summary>
    /// Raised from outside on a wrong letter; Update clears it in the same frame it shows the
    /// incorrect-word label.
    /// </summary>
    public bool IncorrectLetter {
        get {
            return incorrectLetter;
        }
        set { incorrectLetter = value; }
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so minAttack 0 and maxAttack 4 give attacks
    /// 0 to 3.
    /// </summary>
    int ninjaAttack = 0;
    int minAttack = 0;
    int maxAttack = 4;

    /// <summary>
    /// Update handles exactly one of these per frame; Waiting means free to spawn and is where
    /// every exit path ends.
    /// </summary>
    public enum eNinjaState
    {
        Waiting,
        Spawning,
        Moving,
        Attacking,
        Defending,
        BeingThrown,
        Leaving,
        FlyingAway,
        Trapped,
        Despawn
    }
    /// <summary>
    /// None leaves the prefab scale untouched when the body is built.
    /// </summary>
    public enum NinjaPosition
    {
        None,
        Left,
        Right
    }
    eNinjaState ninjaState = eNinjaState.Waiting;

    /// <summary>
    /// Label passed in by initialize; it is hidden during the fall, shown on landing and hidden
    /// again on every return to Waiting.
    /// </summary>
    UnityEngine.UI.Text myWord;
    Player thePlayer;

    [Header("Speed")]
    [SerializeField]
    Vector3 movementSpeed = Vector3.zero;
    [SerializeField]
    Vector3 flyingSpeed = Vector3.zero;

    /// <summary>
    /// Set by initialize; every exit path snaps the ninja back here.
    /// </summary>
    Vector3 homePosition = Vector3.zero;
    public Vector3 ninjaDefeatedPosition = Vector3.zero;

    /// <summary>
    /// Reported by hasAttackedPlayer; set when an attack lands and cleared by spawn.
    /// </summary>
    bool hasDoneAttackOnPlayer = false;
    /// <summary>
    /// Guards the attack so damage and sound happen once, on the first Attacking frame.
    /// </summary>
    bool canAttackPlayer = true;
    bool throwLeaveSmoke = true;
    bool canBeDefeated = true;

    /// <summary>
    /// Constant fall speed in units per second, not an acceleration: from 5 units above the floor
    /// the fall takes 0.5 s.
    /// </summary>
    float ninjaGravity = -10.0f;
    /// <summary>
    /// Horizontal distance to the player at which Moving turns into an attack or a defeat, and
    /// below which trapping is refused.
    /// </summary>
    float attackRange = 1.25f;

    [SerializeField]
    Trap trap;

    string ninjaWord = string.Empty;
    bool incorrectLetter = false;
    /// <summary>
    /// Each timer pair works the same way: the plain field counts down by deltaTime and is restored
    /// from its underscored twin when it fires, and ResetTimes restores them all on spawn.
    /// </summary>
    float throwTime = 1.5f;
    float _throwTime = 1.5f;
    float leaveTime = 1f;
    float _leaveTime = 1f;
    float thrownTime = 3.5f;
    float _thrownTime = 3.5f;
    float attackTime = 1f;
    float _attackTime = 1f;
    float landAnimTime = 1.3f;
    float _landAnimTime = 1.3f;
    float trapDespawnTime = 3f;
    float _trapDespawnTime = 3f;
    float wordDespawnTime = 0.5f;
    float _wordDespawnTime = 0.5f;

    [Header("Smoke Bomb")]
    [SerializeField]
    GameObject SmokeBombPrefab;
    /// <summary>
    /// Smoke instance spawned when the ninja leaves; Destroy removes it after smokeDisappearTime
    /// seconds.
    /// </summary>
    GameObject tempSmokePrefab;
    float smokeDisappearTime = 3f;

    [Header("Transform")]
    [SerializeField]
    Transform placementTransform;

    [Header("Despawn")]
    [SerializeField]
    Vector3 ninjaDespawnLeft = new Vector3(-8, 0, 0);
    [SerializeField]
    Vector3 ninjaDespawnRight = new Vector3(8, 0, 0);

    bool throwing = false;

    /// <summary>
    /// World position of placementTransform, where the smoke bomb appears.
    /// </summary>
    public Vector3 PlacementTransform {
        get {
            return new Vector3(placementTransform.transform.position.x, placementTransform.transform.position.y, placementTransform.transform.position.z);
        }
    }

    /// <summary>
    /// Resource name prefixes; LoadNinja gives the first one male clips and any other female clips.
    /// </summary>
    public string[] ninjaKeywords = { "18_ninjamale", "19_ninjafemale" };

    [SerializeField]
    AudioSource audioSource;

    /// <summary>
    /// Compared in DetermineGenderedClips so clips are reassigned only when the gender changes.
    /// </summary>
    CharacterManager.CharacterGender currentGender;

    /// <summary>
    /// Built as "Attack"+n and fired as a body animator trigger, so the controller needs triggers
    /// Attack0 to Attack3.
    /// </summary>
    string currentAttackName = string.Empty;

    /// <summary>
    /// Active clip set; DetermineGenderedClips overwrites these from audioManager.
    /// </summary>
    [SerializeField]
    AudioClip currFlinch;
    [SerializeField]
    AudioClip currThrow;
    [SerializeField]
    AudioClip currAttack0;
    [SerializeField]
    AudioClip currAttack2;
    [SerializeField]
    AudioClip currAttack1;
    [SerializeField]
    AudioClip currAttack3;

    void Start()
    {
        // Replaces any inspector value with the AudioSource on this object, which PlaySound then
        // uses.
        audioSource = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        // The paused game freezes every state and timer, and OnGamePause also stops the animators.
        if (!gameLoop.Pause)
        {
            // Checking activeInHierarchy keeps this block running on later frames after the flag
            // is cleared, so the label times out. With wordDespawnTime 0.5 at 60 fps the label is
            // hidden after about 30 frames, and a new wrong letter meanwhile does not restart the
            // count.
            if (IncorrectLetter || NinjaIncorrectWordLabel.activeInHierarchy)
            {
                IncorrectLetter = false;

                if (!NinjaIncorrectWordLabel.activeInHierarchy)
                {
                    NinjaIncorrectWordLabel.GetComponent<UnityEngine.UI.Text>().text = ninjaWord;
                    NinjaIncorrectWordLabel.SetActive(true);
                }

                wordDespawnTime -= Time.deltaTime;
                if (wordDespawnTime <= 0)
                {
                    NinjaIncorrectWordLabel.SetActive(false);
                    wordDespawnTime = _wordDespawnTime;
                }
            }
            //inactive when not in use
            if (ninjaState == eNinjaState.Waiting)
            {
                // With this code section, we have taken out the ninja from the scene and we destroy him at the current instance.
                // so that the next instantiated ninja has no model from the previous instance.
                if (ninjaBody != null && ninjaHead != null && gameLoop.getCurrGameState != GameLoop.eGameState.GameLoop)
                {
                    // Runs only outside the main GameLoop state, so an idle ninja keeps its model
                    // during play and spawn clears it instead.
                    DestroyImmediate(ninjaHead, true);
                    DestroyImmediate(ninjaBody, true);
                    ninjaBody = null;
                    ninjaHead = null;
                }
            }
            else if (ninjaState == eNinjaState.Spawning)
            {
                // Moves straight down; the ninja's starting height above the floor sets how long
                // the fall takes.
                Vector3 temp = gameObject.transform.position;
                temp.y += ninjaGravity * Time.deltaTime;
                gameObject.transform.position = temp;

                bodyAnimator.SetBool("Falling", true);

                // Clamps to the floor, so frames while the land animation plays keep it there
                // rather than sinking.
                if (gameObject.transform.position.y <= GameLoop.FLOOR_HEIGHT)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, GameLoop.FLOOR_HEIGHT, gameObject.transform.position.z);
                    myWord.enabled = true;
                    bodyAnimator.SetBool("Falling", false);
                    // The word shows on landing, but sneaking starts only after 1.3 s of landing
                    // animation.
                    landAnimTime -= Time.deltaTime;
                    if (landAnimTime <= 0)
                    {
                        ninjaState = eNinjaState.Moving;
                        landAnimTime = _landAnimTime;
                    }
                }
            }
            else if (ninjaState == eNinjaState.Moving)
            {
                 //sneak towards player 
                if (!bodyAnimator.GetBool("Sneaking"))
                {
                    // Sets the bool only on change instead of every frame.
                    bodyAnimator.SetBool("Sneaking", true);
                }

                gameObject.transform.position +=
                    movementSpeed * Time.deltaTime;
                // Only x is compared; with attackRange 1.25, a ninja at x 3.2 and a player at 2.0
                // (gap 1.2) acts this frame.
                if (Mathf.Abs(gameObject.transform.position.x - thePlayer.transform.position.x) <= attackRange)
                {
                    bodyAnimator.SetBool("Sneaking", false);
                    // An attacking player defeats a ninja that reaches them, and the ninja does no
                    // damage.
                    if (player.PlayerState != Player.ePlayerState.Attacking)
                    {
                        Debug.Log("Ninja '" + this.gameObject.transform.name + "' attacking.");
                        canAttackPlayer = true;
                        ninjaState = eNinjaState.Attacking;
                    }
                    else
                    {
                        Debug.Log("Ninja '" + this.gameObject.transform.name + "' is at player location but player is attacking, ninja is defeated");
                        defeatNinja();
                    }
                }
            }
            else if (ninjaState == eNinjaState.Attacking)
            {
                if (canAttackPlayer)
                {
                    //stop moving and attack! or get defeated
                    thePlayer.TakeDamage(1);

                    // Every landed hit resets the word streak and adds one to the round's attack
                    // count.
                    gameLoop.ResetInGameWordStreak();
                    gameLoop.UpdateNinjaAttacksInRound();

                    // A value from 0 to 3 picks both the voice clip and the body trigger, so both
                    // stay in step.
                    ninjaAttack = UnityEngine.Random.Range(minAttack, maxAttack);

                    if (ninjaAttack == minAttack)
                    {
                        PlaySound(NinjaAnimations.Attack0);
                    }
                    else if (ninjaAttack == 1)
                    {
                        PlaySound(NinjaAnimations.Attack1);
                    }
                    else if (ninjaAttack == 2)
                    {
                        PlaySound(NinjaAnimations.Attack2);
                    }
                    else
                    {
                        PlaySound(NinjaAnimations.Attack3);
                    }

                    hitEffectAnimator.SetTrigger("Hit");

                    currentAttackName = "Attack" + ninjaAttack;
                    Debug.Log("Chosen Ninja Attack is: " + "Attack" + ninjaAttack);
                    bodyAnimator.SetTrigger(currentAttackName);
                    headAnimator.SetTrigger("Attack");
                    hasDoneAttackOnPlayer = true;
                    canAttackPlayer = false;
                }

                // The attack pose holds for 1 s before the ninja leaves with the smoke-throw path
                // armed.
                attackTime -= Time.deltaTime;
                if (attackTime <= 0)
                {
                    Debug.Log(this.transform.name + " is leaving");
                    ninjaState = eNinjaState.Leaving;
                    throwLeaveSmoke = true;
                    attackTime = _attackTime;
                }
            }
            else if (ninjaState == eNinjaState.Defending)
            {
                // canBeDefeated makes the flinch sound play once even if defeatNinja is called
                // again. defeatNinja ignores calls while already Defending.
                if (canBeDefeated)
                {
                    // Defending lasts a single frame: flinch, then wait to be thrown.
                    canBeDefeated = false;
                    Debug.Log(this.transform.name + " is defending");
                    PlaySound(NinjaAnimations.flinch);
                    ninjaState = eNinjaState.BeingThrown;
                }
            }
            else if (ninjaState == eNinjaState.BeingThrown)
            {
                // Flag on the player marks the throw; the ninja then plays its defeated pose and
                // flies off.
                if (thePlayer.ninjaBeingThrown)
                {
                    Debug.Log(this.transform.name + " is being thrown");
                    bodyAnimator.SetBool("Defeated", true);
                    ninjaState = eNinjaState.FlyingAway;
                }
                // thrownTime is not restored here, only by ResetTimes on the next spawn. After 3.5
                // s without a throw the ninja leaves anyway.
                thrownTime -= Time.deltaTime;
                if (thrownTime <= 0)
                {
                    Debug.Log(this.transform.name + " got stuck in being thrown. Switching to leaving.");
                    ninjaState = eNinjaState.Leaving;
                }
            }
            else if (ninjaState == eNinjaState.Leaving)
            {
                // Only Attacking sets throwLeaveSmoke back to true, so when it is false the ninja
                // skips the smoke exit and the leaveTime branch below sends it flying away.
                if (throwLeaveSmoke)
                {
                    throwLeaveSmoke = false;

                    bodyAnimator.SetTrigger("Throwing");
                    throwing = true;
                    PlaySound(NinjaAnimations.thrown);
                }
                //countdown 
                throwTime -= Time.deltaTime;

                // After 1.5 s of the throw animation a smoke bomb appears and the ninja jumps home
                // in the same frame.
                if (throwTime <= 0 && throwing)
                {
                    Debug.Log("***" + this.transform.name + " SMOKE POOF***");

                    Vector3 pos = new Vector3(placementTransform.transform.position.x,
                        placementTransform.transform.position.y,
                        placementTransform.transform.position.z);
                    // The smoke uses its own lifetime via Destroy, independent of this ninja's
                    // state.
                    tempSmokePrefab = Instantiate(SmokeBombPrefab, pos, Quaternion.identity);

                    Destroy(tempSmokePrefab, smokeDisappearTime);

                    throwing = false;
                    leaveTime = _leaveTime;

                    Debug.Log(this.transform.name + " is resetting to wait for spawn");
                    ninjaState = eNinjaState.Waiting;
                    // Returning to Waiting makes isReadyToSpawn true again.
                    gameObject.transform.position = homePosition;

                    if(NinjaIncorrectWordLabel.activeInHierarchy)
                    {
                        NinjaIncorrectWordLabel.SetActive(false);
                    }
                    myWord.enabled = false;
                    throwTime = _throwTime;
                }

                // leaveTime (1 s) runs out before throwTime (1.5 s), but this branch needs
                // throwing to be false and the ninja still leaving, so after a smoke exit the
                // ninja does not go on to fly away.
                leaveTime -= Time.deltaTime;
                if (leaveTime <= 0 && !throwing && ninjaState == eNinjaState.Leaving)
                {
                    Debug.Log(this.transform.name + " is resetting to wait for spawn");
                    ninjaState = eNinjaState.FlyingAway;
                    leaveTime = _leaveTime;
                }
            }
            else if (ninjaState == eNinjaState.FlyingAway)
            {
                //leave for home 
                gameObject.transform.position +=
                    flyingSpeed * Time.deltaTime;
                // Home x decides the exit side: with defaults, a home at x 6 stops at x 8 or more,
                // a home at x -6 stops at x -8 or less. A home at exactly 0 satisfies both tests.
                if ((homePosition.x >= 0 && gameObject.transform.position.x >= ninjaDespawnRight.x) ||
                    (homePosition.x <= 0 && gameObject.transform.position.x <= ninjaDespawnLeft.x))
                {
                    Debug.Log(this.transform.name + " is flying away");
                    bodyAnimator.SetBool("Defeated", false);
                    ninjaState = eNinjaState.Waiting;
                    gameObject.transform.position = homePosition;
                    myWord.enabled = false;
                }
            }
            else if (ninjaState == eNinjaState.Trapped)
            {
                // Stays Trapped until trapNinja has run and the assigned trap reports it has
                // sprung.
                if (trapSpawned && trap != null && trap.TrapSprung)
                {
                    bodyAnimator.SetBool("Trapped", true);
                    PlaySound(NinjaAnimations.flinch);
                    ninjaState = eNinjaState.Despawn;
                    Debug.Log(this.transform.name + " is trapped by a " + trap.TrapType);
                }
            }
            else if (ninjaState == eNinjaState.Despawn)
            {
                // The trapped pose holds for 3 s before the ninja returns home.
                trapDespawnTime -= Time.deltaTime;

                if (trapDespawnTime <= 0)
                {
                    trapDespawnTime = _trapDespawnTime;
                    Debug.Log(this.transform.name + " is despawning");
                    bodyAnimator.SetBool("Trapped", false);
                    ninjaState = eNinjaState.Waiting;
                    gameObject.transform.position = homePosition;
                    if (NinjaIncorrectWordLabel.activeInHierarchy)
                    {
                        NinjaIncorrectWordLabel.SetActive(false);
                    }
                    myWord.enabled = false;
                }
            }
        }	
	}

    public void spawn()
    {
        // Clears any leftover model from the previous spawn before building a new one.
        if (ninjaBody != null && ninjaHead != null)
        {
            DestroyImmediate(ninjaHead, true);
            DestroyImmediate(ninjaBody, true);
            ninjaBody = null;
            ninjaHead = null;
        }
        LoadNinja();

        // Spawning starts the fall from the current position, so initialize must already have set
        // myWord and home.
        ninjaState = eNinjaState.Spawning;
        myWord.enabled = false;
        hasDoneAttackOnPlayer = false;
    }

    private void LoadNinja()
    {
        // Random.Range(0, 2) with ints returns 0 or 1, one index per ninjaKeywords entry.
        string chosenNinja = ChoseNinja();

        // Clips are chosen before instantiation so the new model's first sounds already match its
        // gender.
        if (chosenNinja == ninjaKeywords[0])
        {
            // This Layer 1 for male young
            DetermineGenderedClips(CharacterManager.CharacterGender.MaleYoung01);
        }
        else
        {
            // This is Layer 2 for female 01
            DetermineGenderedClips(CharacterManager.CharacterGender.Female01);
        }

        InstantiateNewNinja(chosenNinja);

        Debug.Log("Ninja :: body and head of name " + chosenNinja + " is loading in as ninja opponent");
    }

    private void InstantiateNewNinja(string chosenNinja)
    {
        // Every timer and the throwing flag start fresh for each spawn, however the last one
        // ended.
        ResetTimes();

        // For Legs and Body!
        string ninjaBodyName = chosenNinja + "_body";
        // Prefabs load by name from Resources/_Characters as "<keyword>_body" and
        // "<keyword>_head".
        GameObject ninjaBodyPrefab = Resources.Load("_Characters/" + ninjaBodyName) as GameObject;
        ninjaBody = Instantiate(ninjaBodyPrefab) as GameObject;
        ninjaBody.transform.parent = ninjaHolder.transform;
        ninjaBody.transform.localRotation = Quaternion.identity;
        ninjaBody.transform.localPosition = Vector3.zero;

        // Left keeps x positive and Right flips x, so the two sides face opposite ways; both flip
        // z.
        if (Position == NinjaPosition.Left)
        {
            ninjaBody.transform.localScale = new Vector3(1, 1, -1);
        }
        else if (Position == NinjaPosition.Right)
        {
            ninjaBody.transform.localScale = new Vector3(-1, 1, -1);
        }

        // assigning new body animator
        bodyAnimator = ninjaBody.GetComponent<Animator>();

        // For Head!
        string ninjaHeadName = chosenNinja + "_head";
        GameObject ninjaHeadPrefab = Resources.Load("_Characters/" + ninjaHeadName) as GameObject;
        ninjaHead = Instantiate(ninjaHeadPrefab) as GameObject;
        // Head is made separately, then grafted onto the body's neck bone so it follows the body's
        // animation.
        ninjaHead.name = "Head";
        ninjaHead.transform.localScale = new Vector3(1, 1, -1);

        // assigning new head animator
        headAnimator = ninjaHead.GetComponent<Animator>();

        // attaching head to neck of new instantiated body of ninja
        if (ninjaBody != null && ninjaHead != null)
        {
            // Fixed bone path inside the body prefab; a prefab without it leaves the head
            // unparented.
            Transform neck = ninjaBody.transform.Find("Root/Pelvis/Spine1/Spine2/Neck1/Neck2");
            if (neck != null)
            {
                ninjaHead.transform.parent = neck;
                ninjaHead.transform.localRotation = Quaternion.identity;
                ninjaHead.transform.localPosition = Vector3.zero;
            }
            else
            {
                // The head stays at its spawn location rather than on the body.
                Debug.Log("Couldn't find Neck in model: " + ninjaBody.name);
            }
        }
    }

    private void ResetTimes()
    {
        // Restores each countdown from its underscored twin.
        throwTime = _throwTime;
        throwing = false;
        leaveTime = _leaveTime;
        thrownTime = _thrownTime;
        attackTime = _attackTime;
        landAnimTime = _landAnimTime;
        trapDespawnTime = _trapDespawnTime;
        wordDespawnTime = _wordDespawnTime;
    }


    private string ChoseNinja()
    {
        // Each spawn picks a new random model regardless of the previous one.
        int chosenNinja = UnityEngine.Random.Range(0, 2);
        return ninjaKeywords[chosenNinja];
    }


    public void initialize(Text t, Player p, Vector3 home)
    {
        // Must run before spawn: myWord and thePlayer are used by spawn and by almost every Update
        // state.
        myWord = t;
        thePlayer = p;
        homePosition = home;
        // Places the ninja at home right away so it starts out of view.
        gameObject.transform.position = homePosition;
    }

    public bool isReadyToSpawn()
    {
        // Only Waiting counts; a ninja mid-exit is not ready even if it is off screen.
        return ninjaState == eNinjaState.Waiting;
    }

    public void leaveGameNow()
    {
        // Forced return home from any state without smoke, sounds or timer resets; spawn's
        // ResetTimes restores the timers later.
        Debug.Log("***" + this.transform.name + " LeaveGameNow()***");
        this.transform.rotation = Quaternion.identity;
        ninjaState = eNinjaState.Waiting;
        gameObject.transform.position = homePosition;
        myWord.enabled = false;
    }

    public void defeatNinja()
    {
        // Enters Defending from any other state, including Trapped, Leaving or Waiting, and arms
        // the single flinch.
        if (ninjaState != eNinjaState.Defending)
        {
            Debug.Log("Ninja '" + this.gameObject.transform.name + "' is Defeated.");
            ninjaState = eNinjaState.Defending;
            canBeDefeated = true;
        }
    }

    public bool CanTrapNinja()
    {
        // Only a sneaking ninja still at least attackRange from the player can be trapped; at 1.25
        // or more it qualifies, below that it is too close.
        if (ninjaState == eNinjaState.Moving)
        {
            if  (Mathf.Abs(gameObject.transform.position.x - thePlayer.transform.position.x) >= attackRange)
            {
                return true;
            }
        }
        return false;
    }

    public void trapNinja()
    {
        // CanTrapNinja already requires Moving, so the extra state checks add no further case.
        if (CanTrapNinja() && 
            ninjaState != eNinjaState.Trapped &&
            ninjaState != eNinjaState.Attacking)
        {
            Debug.Log("Ninja '" + this.gameObject.transform.name + "' is trapped.");
            // Hands this ninja to the trap manager before switching state; the trap itself is
            // tracked through the Trap property.
            trapManager.SpawnTrap(this.gameObject.GetComponent<Ninja>());
            trapSpawned = true;
            ninjaState = eNinjaState.Trapped;
            bodyAnimator.SetBool("Sneaking", false);
        }
    }

    public bool canBeAssignedAsOpponent()
    {
        // Only a ninja still falling or sneaking can be given a word to type.
        return ninjaState == eNinjaState.Spawning || ninjaState == eNinjaState.Moving;
    }

    public void assignWord(string word)
    {
        // Stored so the incorrect-word label can show the same text later.
        ninjaWord = word;
        myWord.text = word;
    }

    public bool hasAttackedPlayer()
    {
        // Stays true from the first landed hit until the next spawn.
        return hasDoneAttackOnPlayer;
    }

    public void hideWord()
    {
        myWord.enabled = false;
    }

    public void OnGamePause()
    {
        // Both animators are rebuilt on each spawn, so this acts on the current model only.
        if(bodyAnimator!= null && headAnimator != null)
        {
            bodyAnimator.enabled = false;
            headAnimator.enabled = false;
        }
    }

    public void OnGameContinue()
    {
        if (bodyAnimator != null && headAnimator != null)
        {
            bodyAnimator.enabled = true;
            headAnimator.enabled = true;
        }
    }

    public ParticleEnabler GetIncorrectWordPS()
    {
        // Returns serialized particle effects for other code to trigger; this class does not play
        // them.
        return incorrectWordPS;
    }
    public ParticleEnabler GetCorrectWordPS()
    {
        return correctWordPS;
    }

    // This function will use our character manager 
    public void DetermineGenderedClips(CharacterManager.CharacterGender gender)
    {
        // only load if we are will be changing the ninjas's gender!
        if (currentGender != gender)
        {
            // Genders other than Female01 and MaleYoung01 update currentGender but leave the clips
            // unchanged.
            currentGender = gender;

            if (gender == CharacterManager.CharacterGender.Female01)
            {
                currFlinch = audioManager.ninjaFemaleFlinch;
                currThrow = audioManager.ninjaFemaleThrow;
                currAttack0 = audioManager.ninjaFemaleAttack0;
                currAttack1 = audioManager.ninjaFemaleAttack1;
                currAttack2 = audioManager.ninjaFemaleAttack2;
                currAttack3 = audioManager.ninjaFemaleAttack3;
            }
            else if (gender == CharacterManager.CharacterGender.MaleYoung01)
            {
                currFlinch = audioManager.ninjaMaleFlinch;
                currThrow = audioManager.ninjaMaleThrow;
                currAttack0 = audioManager.ninjaMaleAttack0;
                currAttack1 = audioManager.ninjaMaleAttack1;
                currAttack2 = audioManager.ninjaMaleAttack2;
                currAttack3 = audioManager.ninjaMaleAttack3;
            }
        }
    }
    public void PlaySound(NinjaAnimations animationType)
    {
        // With SFX off nothing plays, and the clip on the AudioSource is left as it was.
        if (audioManager.SFXEnabled)
        {
            // A value outside the enum leaves this null, and Play is then called with no clip.
            AudioClip soundTypeToPlay = null;

            if (animationType == NinjaAnimations.Attack0)
            {
                soundTypeToPlay = currAttack0;
            }
            else if (animationType == NinjaAnimations.Attack1)
            {
                soundTypeToPlay = currAttack1;
            }
            else if (animationType == NinjaAnimations.Attack2)
            {
                soundTypeToPlay = currAttack2;
            }
            else if (animationType == NinjaAnimations.Attack3)
            {
                soundTypeToPlay = currAttack3;
            }
            else if (animationType == NinjaAnimations.flinch)
            {
                soundTypeToPlay = currFlinch;
            }
            else if (animationType == NinjaAnimations.thrown)
            {
                soundTypeToPlay = currThrow;
            }
            else
            {
                Debug.Log("CharacterAudio :: animation type does not exist, sound clip is coming up as null.");
            }

            // Reusing one AudioSource means a new sound stops any clip still playing from this
            // ninja.
            audioSource.clip = soundTypeToPlay;
            audioSource.Play();
            Debug.Log(this.transform.name + " :: animation clip is playing.");
        }
    }

    public void SelectNinja()
    {
        // Checking first avoids redundant SetActive calls; DeselectNinja mirrors this.
        if(!NinjaSelectedLabel.activeInHierarchy)
        {
            NinjaSelectedLabel.SetActive(true);
        }
    }

    public void DeselectNinja()
    {
        if(NinjaSelectedLabel.activeInHierarchy)
        {
            NinjaSelectedLabel.SetActive(false);
        }
    }
}
