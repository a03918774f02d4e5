/*
 * Keeps one instance alive across scene loads. It sets up SelneTra in Awake, forwards application
 * pause, resume and quit to it, and decides in CanPlayGame whether a round may begin. When the
 * game is locked, CanPlayGame opens SelneTra's UI for an unlock product instead of starting. The
 * payment result then arrives in onPayment, which either grants coins once and starts the game
 * through NinjasUI or returns to the main menu. The init flag is set in Start and gates every
 * path, so calls made before Start refuse play or do nothing.
 */
using Welrabex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Singleton that lives across scene loads, wraps SelneTra, decides whether a round may start and
/// reacts to payment results.
/// </summary>
public class SelneTraManager : MonoBehaviour, SelneTra.PaymentCallback
{
    /// <summary>
    /// Points at whichever instance ran Awake most recently.
    /// </summary>
    public static SelneTraManager instance;

    /// <summary>
    /// -1 until SelneTra.create returns; CanPlayGame only treats 1 as a successful setup.
    /// </summary>
    [HideInInspector] public int selneTraInitialized = -1;

    public UnityAction<SelneTraProduct> onPaymentSuccess;
    public UnityAction<int> onPaymentFailed;
    
    /// <summary>
    /// When true, CanPlayGame returns true before any lock check; it is also passed to
    /// SelneTra.create.
    /// </summary>
    [SerializeField] private bool isTest = true;

    private bool    meterActive;
    private bool    init;
    /// <summary>
    /// Set only when CanPlayGame opens the unlock UI and cleared once onPayment pays the 10000
    /// coins, so each opened prompt rewards at most once.
    /// </summary>
    private bool    canReward;

    private string  key = "YOUR_SELNETRA_KEY";
    
    private void Awake()
    {
        init = false;
        instance = this;
        selneTraInitialized = SelneTra.create(this, key, 2, isTest);
        SelneTra.setPaymentCallback(this);
        // Keeps this object, which is the registered payment callback, alive across scene changes.
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        init = true;
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
            SelneTra.pause();
        else
            SelneTra.resume();
    }

    private void OnApplicationQuit()
    {
        SelneTra.destroy();
    }

    public bool CanPlayGame()
    {
        if (isTest || (selneTraInitialized == 1 && init && !SelneTra.isGameLocked()))
            return true;
        
        if(selneTraInitialized == 1 && init)
        {
            // Counts every finished round. For example, 3 wins, 1 loss and 0 given up gives 4, so
            // the product is requested for round 5.
            int roundsPlayed = MissionsManager.Instance.WinRound + MissionsManager.Instance.LoseRound + MissionsManager.Instance.GivenUpRounds;
            
            SelneTraProduct product = SelneTra.getUnlockProduct(1, roundsPlayed + 1);
            
            if (product != null)
            {
                SelneTra.startSdkUI(product.id, null);
                canReward = true;
                Debug.Log("TnB trial completed!");
                return false;
            }

            // Locked, but no unlock product is offered for this round, so play is still allowed.
            return true;
        }
        
        // Reached when setup did not return 1 or Start has not run yet.
        return false;
    }

    public void onPayment(SelneTraProduct product, int result)
    {
        // Negative results are ignored without any UI change.
        if (result < 0)
            return;
        if (init)
        {
            if (product.isUnlock)
            {
                if (canReward && NinjasUI.instance != null)
                {
                    NinjasUI.instance.CoinsManager.AddPlayerCoins(10000);
                    canReward = false;
                }

                OnCanPlayGame();
            }
            else if (NinjasUI.instance != null)
            {
                NinjasUI.instance.MainMenuButtonPressed();
            }
        }
    }

    public void OnCanPlayGame()
    {
        if (NinjasUI.instance != null)
            NinjasUI.instance.StartGame();
    }

    public void OnPlayStart()
    {
        if (init)
        {
            // Starts the timer only while the game is locked and the timer is not already running,
            // so repeated calls do not restart it.
            if (!SelneTra.isChronometerStarted() && SelneTra.isGameLocked())
            {
                meterActive = true;
                SelneTra.startChronometer();

                Debug.Log("Chronometer started");
            }
        }
    }

    public void OnPlayStop()
    {
        if (init)
        {
            if (SelneTra.isChronometerStarted())
            {
                meterActive = false;
                SelneTra.stopChronometer();

                Debug.Log("Chronometer stopped");
            }
        }
    }
}
