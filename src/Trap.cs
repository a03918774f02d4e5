/*
 * Runs one trap's life as a state machine stepped in Update: Spawning, then Falling for a flower
 * pot or straight to Waiting for a rake, then Attacking, then Dead. Dead destroys the trap's own
 * GameObject. TrapManager creates the trap and sets it to Spawning, and can force Dead early. The
 * states are checked with separate ifs in order, so one frame can pass through several states. For
 * example, a pot leaves Spawning and starts falling in the same frame.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    // variables, game related 
    AudioManager audioManager;

    Animator animTrap;
    AudioItem audioItem;
    [SerializeField]
    TrapManager.TrapType currTrapType;

    TrapManager.TrapState currTrapState;

    bool trapSprung;

    // trap fall speeds
    float trapGravity = -10.0f;


    // time after to despawn
    float disappearTime = 1.0f;
    /// <summary>
    /// Spawning overwrites waitTime and disappearTime with the pot or rake value.
    /// </summary>
    float disappearTime_Rake = 1.3f;
    float disappearTime_Pot = 0.5f;

    float waitTime = 1.0f;
    float waitTime_Rake = 0.5f;
    float waitTime_Pot = 0.2f;

    // head height hardcoded
    float headHeight = 2.2f;

    public TrapManager.TrapType TrapType
    {
        get { return currTrapType; }
    }

    public TrapManager.TrapState State
    {
        get { return currTrapState; }
        set { currTrapState = value; }
    }

    public bool TrapSprung
    {
        get { return trapSprung; }
        set { trapSprung = value; }
    }

    private void Start()
    {
        // Start runs before this script's first Update, so animTrap and audioManager are set
        // before Spawning is handled.
        audioItem = gameObject.GetComponent<AudioItem>();
        
        animTrap = gameObject.GetComponent<Animator>();

        // The audio manager is found by object name; if no object is named "AudioManager",
        // audioObj is null and GetComponent throws.
        GameObject audioObj = GameObject.Find("AudioManager");
        audioManager = audioObj.GetComponent<AudioManager>();

    }

    private void Update()
    {
        //Just Spawned
        if (currTrapState == TrapManager.TrapState.Spawning)
        {
            // A trap whose type is neither FlowerPot nor Rake stays in Spawning.
            if (currTrapType == TrapManager.TrapType.FlowerPot)
            {
                currTrapState = TrapManager.TrapState.Falling;
                waitTime = waitTime_Pot;
                disappearTime = disappearTime_Pot;
            }
            else if (currTrapType == TrapManager.TrapType.Rake)
            {
                animTrap.SetBool("Spring", true);
                currTrapState = TrapManager.TrapState.Waiting;
                waitTime = waitTime_Rake;
                disappearTime = disappearTime_Rake;
            }
          
        }


        if (currTrapState == TrapManager.TrapState.Falling)
        {
            Vector3 temp = gameObject.transform.position;
            // The pot falls at a constant 10 units per second, with no acceleration. At 60 frames
            // per second that is about 0.167 units per frame.
            temp.y += trapGravity * Time.deltaTime;

            gameObject.transform.position = temp;
            if (gameObject.transform.position.y <= GameLoop.FLOOR_HEIGHT + headHeight)
            {
                // A frame can overshoot the landing height, so the position is clamped back to it
                // before Waiting begins.
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, GameLoop.FLOOR_HEIGHT + headHeight, gameObject.transform.position.z);
                currTrapState = TrapManager.TrapState.Waiting;
            }
        }


        //Waiting for the collision to take place
        if (currTrapState == TrapManager.TrapState.Waiting)
        {
            // The countdown is 0.2 s after a pot lands, or 0.5 s after a rake's "Spring" animation
            // starts.
            waitTime -= Time.deltaTime;
            if (waitTime <= 0)
            {
                // TrapSprung is set only here, when the wait runs out.
                TrapSprung = true;
                if (currTrapType == TrapManager.TrapType.Rake)
                {
                    audioItem.PlaySound(audioManager.RakeSoundClip);
                }
                else if (currTrapType == TrapManager.TrapType.FlowerPot)
                {
                    audioItem.PlaySound(audioManager.FlowerPotSoundClip);
                    // This expects a ParticleEnabler on the pot's object.
                    ParticleEnabler particle = gameObject.GetComponent<ParticleEnabler>();
                    particle.PlayPs();
                }
                currTrapState = TrapManager.TrapState.Attacking;


            }
        }

        // Trap lands, wait period for killing 
        if (currTrapState == TrapManager.TrapState.Attacking)
        {
            // The trap stays in Attacking for 0.5 s (pot) or 1.3 s (rake) before it is marked
            // Dead.
            disappearTime -= Time.deltaTime;
            if (disappearTime <= 0)
            {
                if (currTrapType == TrapManager.TrapType.FlowerPot)
                {
                }
                else if (currTrapType == TrapManager.TrapType.Rake)
                {
                    animTrap.SetBool("Spring", false);

                }
                currTrapState = TrapManager.TrapState.Dead;
            }
        }
        if (currTrapState == TrapManager.TrapState.Dead)
        {
            // DestroyImmediate removes the object at once. The entry in TrapManager.activeTraps
            // then compares equal to null and is dropped on the next DestroyActiveTraps.
            DestroyImmediate(gameObject, true);
        }
    }
}
