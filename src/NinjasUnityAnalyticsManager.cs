/*
 * Sends Unity Analytics custom events for level completion, purchases and round results. Each
 * event is a dictionary that combines the caller's arguments with counters read at call time from
 * LevelManager, MissionsManager and CoinsManager, so the reported totals are whatever those
 * managers hold at the moment of the call.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.Analytics;

public class NinjasUnityAnalyticsManager : MonoBehaviour {

    [SerializeField]
    private LevelManager levelManager;

    [SerializeField]
    private MissionsManager missionManager;

    [SerializeField]
    private CoinsManager coinsManager;

    /// <summary>
    /// Reads the managers when called, so the level and counters must already be updated for the
    /// finished level to be reported.
    /// </summary>
    public void OnLevelUp()
    {
        // This is to be called when a level completed condition has been met
        string eventName = "LevelCompleted";
        // keys values to analyze
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "level", levelManager.CurrLevel },
            { "ninjasDefeated", missionManager.DefeatedNinjas },
            { "roundsWon", missionManager.WinRound },
            { "roundsLost", missionManager.LoseRound },
            { "coinsCount", coinsManager.PlayerCoins },
            { "earnedCoins", coinsManager.TotalCoins },
            { "completedMissions", missionManager.MissionsCompleted },
        };

        /// Call custom event
        Analytics.CustomEvent(eventName, eventData);
    }

    /// <summary>
    /// The ownership and purchase keys and IAP Purchase? all carry the same iap argument; only
    /// keyword, coinsUsedInDojo and itemsPurchased vary separately.
    /// </summary>
    public void OnPurchase(string keyword, bool iap)
    {
        string eventName = "ItemPurchased";
        // keys values to analyze
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            {"keyword", keyword},
            {"charactersOwned", iap}, // assuming IAP for now
            {"arenasPurchased", iap},
            {"wordListsPurchased", iap},
            {"upgradesPurchased", iap},
            {"accessoriesPurchased", iap},
            {"ninjaStarsPurchased", iap},
            {"coinsUsedInDojo", coinsManager.CoinsUsedDojo},
            {"itemsPurchased", missionManager.CalculateDojoItemsBought()},
            {"IAP Purchase?", iap},
        };

        /// Call custom event
        Analytics.CustomEvent(eventName, eventData);
    }

    /// <summary>
    /// Accuracy and ninjasDefeated for the round come from the caller; the other keys are running
    /// totals, so overallNinjasDefeated includes this round only if MissionsManager was updated
    /// first.
    /// </summary>
    public void OnRoundFinish(bool roundWon, float roundAccuracy, float overallAccuracy, int ninjasDefeated)
    {
        string eventName = "RoundFinished";
        // keys values to analyze
        Dictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "roundWon?", roundWon},
            {"roundAccuracy", roundAccuracy},
            {"overallAccuracy", overallAccuracy},
            {"ninjasDefeated", ninjasDefeated},
            {"overallNinjasDefeated", missionManager.DefeatedNinjas},
            { "level", levelManager.CurrLevel},
            { "completedMissions", missionManager.MissionsCompleted},
            { "roundsWon", missionManager.WinRound},
            { "roundsLost", missionManager.LoseRound},
            { "coinsCount", coinsManager.PlayerCoins},
            { "earnedCoins", coinsManager.TotalCoins},
        };

        /// Call custom event
        Analytics.CustomEvent(eventName, eventData);
    }

}
