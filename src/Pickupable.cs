/*
 * A pickup that is launched by an explosion force and then runs Flying, Waiting, Flashing and Dead
 * in Update. Hovering the mouse over it in any state but None or Dead collects it: the type is
 * reported to MainGameScreen and the pickup becomes Dead. PickupManager destroys Dead pickups.
 * Awake looks up a GameObject named "MainGame", which must exist.
 */
using UnityEngine;

public class Pickupable : MonoBehaviour {
  /// <summary>
  /// These bounds are the explosion force magnitude passed to AddExplosionForce.
  /// </summary>
  public const float MIN_SPEED = 200f;
  public const float MAX_SPEED = 300f;

  public enum PickupType {
    XP,
    Coin
  }

  public enum State {
    None = 0,
    Flying,
    Waiting,
    Flashing,
    Dead,
  }

  public PickupType type = PickupType.XP;
  public State currState = State.None;

  private Vector3 currVelocity = Vector3.zero;
  private float timer = 0;
  private float waitingTime = 0;
  private float flashingTime = 0;

  private string spawnerID;
  private MainGameScreen mgs;

  /// <summary>
  /// Frames left before the z-velocity check. The check runs once, on the second Update after
  /// Launch.
  /// </summary>
  private int justLaunched = 0;
  
  void Awake() {
    mgs = GameObject.Find("MainGame").GetComponent<MainGameScreen>();
  }

  public void Launch(Vector3 p_vStart, float p_fWaitTime, string p_strSpawnerID) {
    spawnerID = p_strSpawnerID;
    if (spawnerID == "CreatedInNinjas") {
      
    } else if (spawnerID == "LostInNinjas") {
      
    }
    transform.localPosition = p_vStart;
    Vector3 randomPosition = Random.onUnitSphere;
    float randomAbs = Mathf.Abs(randomPosition.y);
    randomPosition.y = randomAbs;
    float force = Random.Range(MIN_SPEED, MAX_SPEED);
    // The explosion centre lies within one unit of the start point, so the push direction is
    // random. An upwardsModifier of 1 lowers the centre so the push gains an upward component.
    GetComponent<Rigidbody>().AddExplosionForce(force, p_vStart - Random.insideUnitSphere, 0, 1.0f);
    justLaunched = 2;
    Debug.Log("Launching pickupable " + GetComponent<Rigidbody>().velocity + " " + GetComponent<Rigidbody>().angularVelocity);
    SetState(State.Flying);
    waitingTime = p_fWaitTime;
    // Matches the 3 seconds that Waiting sets on entering Flashing, so the flash phase starts at
    // (0+1)²·5 = 5.
    flashingTime = 3f;
    timer = p_fWaitTime;
    
    ManagerBase<FightManager>.GetInstance().PlayAudio("Coins/sfx_coin_spawn", transform.localPosition, 1.0f);
  }

  private bool IsDone() {
    return currState == State.Dead;
  }

	// Update is called once per frame
	void Update () {		
    switch (currState) {
      case State.Flying:
        Vector3 position = transform.localPosition;
        // A pickup that falls below the ground plane is lifted to y = 0.1 and its rigidbody is put
        // to sleep. The sleep check below then moves it to Waiting in the same frame.
        if (position.y < 0) {
          position.y = 0.1f;
          transform.localPosition = position;
          GetComponent<Rigidbody>().Sleep();
        }
        if (GetComponent<Rigidbody>().IsSleeping()) {
          GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
          // Waiting lasts the time passed to Launch, which is 3 seconds from PickupManager.
          timer = waitingTime;
          SetState(State.Waiting);
        }
        break;
      case State.Waiting:
        timer -= Time.deltaTime;
        if (timer <= 0f) {
          timer = 3f;
          SetState(State.Flashing);
        }
        break;
      case State.Flashing:
        timer -= Time.deltaTime;
        // Elapsed flash time plus one, squared, times five: the alpha sine speeds up as time runs
        // out, e.g. at 1s elapsed phase is 20, at 2s it is 45.
        float phase = flashingTime - timer;
        phase++;
        phase *= phase;
        phase *= 5;
        Color color = gameObject.GetComponentInChildren<Renderer>().material.color;
        color.a = Mathf.Sin(phase);
        gameObject.GetComponentInChildren<Renderer>().material.color = color;
        if (timer <= 0f) {
          SetState(State.Dead);
          // Hiding the mesh makes the pickup vanish at once; the object remains until
          // PickupManager destroys it.
          GetComponentInChildren<MeshRenderer>().enabled = false;
        }
        break;
      case State.Dead:
        break;
      case State.None:
      default:
        break;
    }

    if (justLaunched > 0) {
      justLaunched -= 1;
      if (justLaunched <= 0) {
        // If the launch sent the pickup toward negative z, the z velocity is mirrored so it always
        // travels toward positive z.
        if (GetComponent<Rigidbody>().velocity.z < 0f) {
          Vector3 v = GetComponent<Rigidbody>().velocity;
          v.z *= -1f;
          GetComponent<Rigidbody>().velocity = v;
        }
      }
    }
  }

  void LateUpdate() {
  }

  private void SetState(State p_eState) {
    if (currState != p_eState) {
      currState = p_eState;
    }
  }

  private void OnMouseOver() {  
    // Collection needs only a hover, not a click. Setting Dead keeps later frames of hovering from
    // counting the pickup again.
    if (currState != State.Dead && currState != State.None) {
      mgs.GotPickupable(type);
      SetState(State.Dead);
      GetComponentInChildren<MeshRenderer>().enabled = false;

      ManagerBase<FightManager>.GetInstance().PlayAudio("Coins/sfx_coin_pickup", transform.localPosition, 1.0f);
      ManagerBase<FightManager>.GetInstance().PlayParticles("coin_collect", transform.localPosition);

      if (spawnerID == "CreatedInNinjas") {
        
      } else if (spawnerID == "LostInNinjas") {
        
      }
      
    }
  }

  void OnCollisionStay(Collision collisionInfo) {
    
  }
}
