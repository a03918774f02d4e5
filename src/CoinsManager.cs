/*
 * Keeps the player's coin counts and the list of coin-store purchase IDs that CharacterManager
 * checks button keywords against. The add and spend methods each end by asking the missions
 * manager to check coin missions; only the pickup and debug paths also refresh the coin text, and
 * only the debug add and purchase-list paths save the game.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;

public class CoinsManager : MonoBehaviour
{
	[Header("Managers")] 
	[SerializeField] private DialogueUI dialogueUI;
	[SerializeField] private NinjasUI ninjasUI;
	[SerializeField] private MissionsManager missionsManager;
	[SerializeField] private SaveGameManager saveGameManager;

	private float floatCost;
	private int numCoin;

	private const float spacing = 90;
	private const float rectSpacing = 50;

	private bool isSuccess;

	private int coins;
	private bool coinDoubler;
	private int totalCoins;

	private int coinsUsedDojo;

	private int coinsEarned;
	/// <summary>
	/// Keywords matched by CharacterManager's purchase checks.
	/// </summary>
	private List<string> coinPurchaseIDs = new List<string>();

	public static string[] coinIDs = { "coin_doubler", "coin_pack_1", "coin_pack_2", "coin_pack_3", "coin_pack_4", "coin_pack_5" };
	
	public enum CoinButtonUIState
	{
		purchased,
		unpurchased
	};

	public int PlayerCoins { get => coins; set => coins = value; }
	public bool CoinDoubler { get => coinDoubler; set => coinDoubler = value; }
	public int TotalCoins { get => totalCoins; set => totalCoins = value; }
	public int CoinsUsedDojo { get => coinsUsedDojo; set => coinsUsedDojo = value; }
	public int CoinsEarned { get => coinsEarned; set => coinsEarned = value; }
	public List<string> CoinPurchaseIDs { get => coinPurchaseIDs; set => coinPurchaseIDs = value; }

	private void Start()
	{
	}

	/// <summary>
	/// With the doubler on, a pickup of 5 adds 10 to PlayerCoins, coinsEarned and TotalCoins alike.
	/// </summary>
	public void AddPickupCoins(int _coins)
	{
		int coinsToAdd = 0;
		if (coinDoubler) { // check is player got coin doubler
			coinsToAdd = _coins * 2; // double the number of coins
			Debug.Log("CoinsManager :: coinDouble is set to " + coinDoubler + " , doubling in game coins");
		} else {
			coinsToAdd = _coins;
			Debug.Log("CoinsManager :: coinDouble is set to " + coinDoubler + " , not doubling in game coins");
		}
		
		PlayerCoins += coinsToAdd;
		coinsEarned += coinsToAdd;
		TotalCoins += coinsToAdd;

		ninjasUI.UpdateCoinText();
				
		// check mission completion
		missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Coins);
	} // AddPickupCoins
	
	/// <summary>
	/// Deducts only when the balance covers the cost: with 30 coins a cost of 50 changes nothing,
	/// yet the mission check still runs; the coin text is not refreshed here.
	/// </summary>
	public void UpdatePlayerCoins(int cost)
	{

		if (PlayerCoins >= cost) {
			PlayerCoins -= cost; // take coins away from player
			coinsUsedDojo += cost;
		} else {
			// not enough coins to buy, do nothing
		}
		
		// check mission completion
		missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Coins);
	}

	/// <summary>
	/// Unlike pickups, this adds to TotalCoins but not CoinsEarned, and ignores the doubler.
	/// </summary>
	public void AddPlayerCoins(int cost) {

		PlayerCoins += cost; // adds coins to PlayerCoins
		TotalCoins += cost;
		
		// check mission completion
		missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Coins);
	} // AddPlayerCoins

	public void DebugAddPlayerCoins(int num) {
		PlayerCoins += num; // adds coins to PlayerCoins
		TotalCoins += num;

		ninjasUI.UpdateCoinText();
		
		// check mission completion
		missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Coins);
		
		saveGameManager.SaveGameState();
	}

	public void LoadAllCoinLists() {
	} // LoadAllCoinLists
	
	/// <summary>
	/// Appends without checking for duplicates and saves the game on every call.
	/// </summary>
	public void AddToPurchaseCoinList(string toAdd) {
		CoinPurchaseIDs.Add(toAdd);
		Debug.Log("CoinsManager:: add to purchase coins list " + toAdd);
		// save player data
		saveGameManager.SaveGameState();
	}
	
}
