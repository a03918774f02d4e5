using System;
using UnityEngine;

/// <summary>
/// Attached to both coin drops and the XP drop. Coins are spawned per hit and destroyed, while the
/// single XP object is reused through ResetXP.
/// </summary>
public class Pickup : MonoBehaviour
{
	/// <summary>
	/// The Pickup Script attaches to both the Coins and XP Drops.
	/// </summary>

	//Managers from other scripts
	private PickupsManager pickupsManager;
	private UpgradesManager upgradeManager;
	private XpManager xpManager;
	private AudioManager audioManager;
	private AudioItem pickupAudioItem;
	private MissionsManager missionsManager;
	private CoinsManager coinsManager;
	private GameLoop gameloop;

	//Type of Pickup
	[SerializeField]
	private PickupsManager.PickupType currType;
	public PickupsManager.PickupType PickupType
	{
		get { return currType; }
	}

	//Curr State
	private PickupsManager.PickUpState currPickupState;
	public PickupsManager.PickUpState State
	{
		get { return currPickupState; }
		set { currPickupState = value; }
	}

	private Int32 coins;
	public Int32 CoinCost
	{
		get { return coins; }
		set { coins = value; }
	}

	private bool pickedUp = false;
	private float waitTime = 3.0f;
	private float _waitTime = 5.0f;
	private float speed = 1.0f;
	private float despawnTime = 1.0f;

	// Use this for initialization
	void Start()
	{
		// Managers are looked up by GameObject name, so each named object must exist in the scene
		// before any pickup starts.
		GameObject dojoAndHubManagerGO = GameObject.Find("DojoManagers");
		upgradeManager = dojoAndHubManagerGO.GetComponent<UpgradesManager>();

		GameObject pickupsAndCoinsGO = GameObject.Find("PickupAndCoinManagers");
		xpManager = pickupsAndCoinsGO.GetComponent<XpManager>();
		coinsManager = pickupsAndCoinsGO.GetComponent<CoinsManager>();
        pickupsManager = pickupsAndCoinsGO.GetComponent<PickupsManager>();

		GameObject gameObj = GameObject.Find("AudioManager");
		audioManager = gameObj.GetComponent<AudioManager>();

		GameObject missionGO = GameObject.Find("ProgressionManagers");
		missionsManager = missionGO.GetComponent<MissionsManager>();

		GameObject gm = GameObject.Find("GameManager");
		gameloop = gm.GetComponent<GameLoop>();

        if (currType == PickupsManager.PickupType.Coin)
            gameObject.GetComponent<CoinParticles>().PlaySpawnPS();
    }

	/// <summary>
	/// Reset the XPPickup at the end of every loop if it wasnt collected
	/// </summary>
	public void ResetXP()
    {
		// Clearing pickedUp lets the next hit grant XP again. Waiting re-enters the grant branch
		// in Update.
		pickedUp = false;
		currPickupState = PickupsManager.PickUpState.Waiting;
	}

    // Update is called once per frame
    void Update()
    {
		// While paused, coin timers stop and nothing is collected or destroyed.
		if(!gameloop.Pause)
		{
            if(currPickupState == PickupsManager.PickUpState.Waiting)
            {   //if the word hits the targetIcon and coin falls inside we will start timer to collect it otherwise it will despawn

				//Collision collect directly updates values
				if(currType == PickupsManager.PickupType.XP && pickedUp == false)
                {
					// pickedUp ensures XP is granted once per reset, even though Update keeps
					// running.
					pickedUp = true;

					if (upgradeManager.ActiveUpgrade != UpgradesManager.Upgrade.PowerUp4)  //Double XP
						xpManager.AddPickupXp(5);
					else
						xpManager.AddPickupXp(10);

					// Zeroing the timer sends the XP pickup straight to Dead in this same frame.
					waitTime = 0.0f;
				}
				else 
				{
					if(currType == PickupsManager.PickupType.Coin)							//check if timer runs out
					{
						// A coin counts down from waitTime, which is 3 seconds.
						waitTime -= Time.deltaTime;
					}
				}

				if(waitTime <= 0.0f)  // Despawn or touch to pick up the coin
                {
					// A coin whose timer expires untapped despawns.
					if (currType != PickupsManager.PickupType.XP)
						currPickupState = PickupsManager.PickUpState.Dead;
					else
					{
						currPickupState = PickupsManager.PickUpState.Dead;
						// Restores the XP timer to 5 so that waitTime is positive after the next
						// ResetXP.
						waitTime = _waitTime;
					}
					
				}
            }

			//if the icon hits the perfect icon but pickup wasnt picked up in time it should be despawned
			if(currPickupState == PickupsManager.PickUpState.Dead)   //Destroy Coin Drop
			{
				if(currType != PickupsManager.PickupType.XP)
                {
					// This runs every frame while the coin is Dead. The object is removed
					// despawnTime (1 second) after the first call.
					Destroy(gameObject, despawnTime);
                }
				
			}
		}
    }

	private void OnMouseDown()
    {   //Caches touch if tapped on the coins before timer runs out
		if(!gameloop.Pause)
		{
			// None is the state before the manager sets Waiting, so a tap before spawn setup
			// finishes is ignored.
			if (currPickupState != PickupsManager.PickUpState.Dead && currPickupState != PickupsManager.PickUpState.None)
			{
				// pickedUp stops a second payout if a tap and the timer expiry happen close
				// together.
				if (currType == PickupsManager.PickupType.Coin && pickedUp == false)
				{
					//Inside
					PickupCoin();   // updates the coins
					currPickupState = PickupsManager.PickUpState.Dead;
				}
			}
		}
		
	}

	private void PickupCoin()  //Collect the coin at a cost
    {
        pickupsManager.PlayCoinPickupSound();
        pickedUp = true;
        Vector3 start = new Vector3(transform.position.x, transform.position.y, transform.position.z);

		CoinParticles coinScript = gameObject.GetComponent<CoinParticles>();
		coinScript.PlayCollectPS();
		
		//update money
		coinsManager.AddPickupCoins(coins);
        // Adds to both the wallet and the round total, using CoinCost set by the manager at spawn.
        gameloop.UpdateCoinsEarnedInRound(coins);
    }

	//Animation Event for the Xp ParticleSystem
	public void XpAnimEvent_Start()
    {
		gameObject.GetComponent<ParticleEnabler>().PlayPs();

	}

    public void XpAnimEvent_Stop()
    {

    }
}
