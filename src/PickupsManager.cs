using System;
using System.Collections.Generic;
using UnityEngine;

public class PickupsManager : MonoBehaviour
{
    public enum PickupType
    {
        None,
        XP,
        Coin
    }

    public enum PickUpState
    {
        None,
        Waiting,
        Dead
    }

    /// <summary>
    /// This script spawns the appropriate XP/Coin Pickup Prefab 
    /// which then manages their own collect flow
    /// </summary>

    [Header("Managers")]
    [SerializeField]
    private GameLoop gameloop;
    [SerializeField]
    private MissionsManager missionsManager;
    [SerializeField]
    private AudioManager audioManager;
    [SerializeField]
    private AudioItem coinAudioItem;

    [SerializeField]
    private GameObject xpPickup;

    // Coin Prefabs
    [Header("Coin Prefabs")]
    [SerializeField]
    private GameObject CoinPrefab1; //Contains 1 coin which equates to 5 coins
    [SerializeField]
    private GameObject CoinPrefab2; //Contains 2 coins which are 10 coins
    [SerializeField]
    private GameObject CoinPrefab3; //Contains 3 coins which are 15 coins
    [SerializeField]
    private GameObject CoinPrefab4; //Contains 4 coins which are 20 coins
    [SerializeField]
    private GameObject CoinPrefab5; //Contains 5 coins which are 25 coins
    [Header("Holders")]
    [SerializeField]
    private GameObject coinHolder;
    GameObject currCoinPickup;

    //Spawn Transforms
    [SerializeField]
    private Transform coinTransform;
    [SerializeField]
    private Transform xpTransform;

    float despawnTime_coin = 1.0f;
    float despawnTime_xp = 0.5f;

    int XpLevel = 10;
    public int Xp
    {
        get { return XpLevel; }
        set { XpLevel = value; }
    }
    public Transform CoinTransformLocation
    {
        get { return coinTransform; }
    }

    [SerializeField]
    private List<GameObject> activePickups = new List<GameObject>();

    /// <summary>
    /// Spawn Pickups OnHit of Word
    /// </summary>
    public void OnHit()
    {
        int wordStreak = gameloop.GetWordStreakInRound();  //For considering word streak

        // Streaks above 5 are capped at 5, and below 1 raised to 1.
        if (wordStreak > 5)  //coin cap and floor cap
            wordStreak = 5;
        else if(wordStreak < 1)
            wordStreak = 1;

        Spawn(PickupType.Coin, wordStreak); 
		// With XpLevel at 10, a streak of 3 spawns a 15-coin drop and passes 30 here.
		Spawn(PickupType.XP, XpLevel * wordStreak); //Spawn XP based on word streak count for XP and current Level in manager
        // This runs after the coin spawn, so the mission check sees this hit's drop.
        missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Coins);
    }

    private void Spawn(PickupType type, int NumSpawn)  //NumSpawn changes from (Int32 -> wordStreak) for coins and (level for XP)
    {
        if (type == PickupType.Coin)
            SpawnCoinPrefab(NumSpawn);
        else if(type == PickupType.XP)
        {
            Vector3 StartPos = new Vector3(xpTransform.transform.position.x, xpTransform.transform.position.y, xpTransform.transform.position.z);

            Pickup xpScript = xpPickup.GetComponent<Pickup>();
            // The XP pickup is a scene object that is reset and replayed rather than instantiated
            // for each hit.
            xpScript.ResetXP(); //Resets the Xp Pickup through the manager

            // The animation's events call XpAnimEvent_Start on Pickup to play its particles.
            xpPickup.GetComponent<Animator>().SetTrigger("XP"); //Enable the XP PickUp(animation event will trigger ParticleSystem)

            Debug.Log("PickupsManager :: XP animation is playing");
        }
    }

    private void SpawnCoinPrefab(Int32 NumSpawn)
    {
        // Only x follows coinTransform. The y and z values are fixed at 0 and -1.
        Vector3 StartPos = new Vector3(coinTransform.transform.position.x, 0.0f, -1.0f);

        //Cache the Coin Prefab - Contains Word Score
        if (NumSpawn <= 1)
        {
            // A streak of 1 lands here, giving the single-coin prefab.
            currCoinPickup = Instantiate(CoinPrefab1, StartPos, Quaternion.identity) as GameObject;
        }
        else if (NumSpawn == 2)
        {
            currCoinPickup = Instantiate(CoinPrefab2, StartPos, Quaternion.identity) as GameObject;
        }
        else if (NumSpawn == 3)
        {
            currCoinPickup = Instantiate(CoinPrefab3, StartPos, Quaternion.identity) as GameObject;
        }
        else if (NumSpawn == 4)
        {
            currCoinPickup = Instantiate(CoinPrefab4, StartPos, Quaternion.identity) as GameObject;
        }
        else
        {
            currCoinPickup = Instantiate(CoinPrefab5, StartPos, Quaternion.identity) as GameObject;
        }
        currCoinPickup.transform.SetParent(coinHolder.transform);
       
        PlayCoinSpawnSound();

        Pickup script = currCoinPickup.GetComponent<Pickup>();
        // Each streak step is worth 5, so a streak of 4 gives 20 and the capped streak of 5 gives
        // 25.
        script.CoinCost = NumSpawn * 5;
		// Without Waiting, the pickup stays at None, so its timer never runs and taps are ignored.
		script.State = PickupsManager.PickUpState.Waiting;  // set State

        // Entries are never removed, so objects destroyed by Pickup stay here and compare equal to
        // null.
        activePickups.Add(currCoinPickup); //The Coin will DIE if touched and ACTIVE if not touched
        Debug.Log("PickupsManager :: " + NumSpawn + " Coins are loaded into Pickup to be collected");
    }

    public void PlayCoinSpawnSound()
    {
        coinAudioItem.PlaySound(audioManager.CoinSpawn2SoundClip);        
    }

    public void PlayCoinPickupSound()
    {
        coinAudioItem.PlaySound(audioManager.CoinPickup4SoundClip);       
    }

    public void PlayXpSpawnSound()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Outside active play, this runs every frame and keeps marking leftover drops Dead.
        if (gameloop.getCurrGameState == GameLoop.eGameState.GameLoop)
        {
            
        }
        else
        {
            //Destroy any active coin pickups
            ClearPickups();
        }
		
    }

    public void ClearPickups()
    {
		if(activePickups.Count != 0)
        {
			// The loop runs backwards and checks for null because destroyed coins remain in the
			// list.
			for (int n = activePickups.Count - 1; n >= 0; n--)
			{
				if (activePickups[n] != null)
                {
					Pickup pickupScript = activePickups[n].GetComponent<Pickup>();
					// Marking a drop Dead hands its destruction to the drop's own Update, which
					// does nothing while the game is paused.
					if (pickupScript.State != PickUpState.Dead)
						pickupScript.State = PickUpState.Dead;
				}
			}
		}
		

    }
}
