/*
 * Builds one dojo button for each row of the semicolon-separated arena list, lays the buttons out
 * left to right in a scrolling strip and fills each one from its row. Each button's look comes
 * from the current arena, the coin purchases and the player's level. Arena names and descriptions
 * are added to DialogueUI's lists in row order. LoadArena records a choice and passes its value to
 * ArenaManager. GetArenaName reads names from the built buttons, so it finds nothing before
 * LoadAllArenaLists has run.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Builds the dojo's arena buttons from the ArenasList supplied by DialogueUI and shows the chosen
/// arena through the ArenaManager, which swaps the arena prefab and applies its lighting.
/// </summary>
public class ArenaSettingManager : MonoBehaviour
{
	[Header("Managers")]
	[SerializeField] private DialogueUI dialogueUI;
	[SerializeField] private NinjasUI ninjasUI;
	[SerializeField] private LevelManager levelManager;
	[SerializeField] private CoinsManager coinsManager;
	[SerializeField] private SaveGameManager saveGameManager;
	[SerializeField] private ArenaManager arenaManager;

	[Header("Arenas")]
	[SerializeField] private GameObject arenaButtonPrefab;
	public GameObject arenaListsContent;
	/// <summary>
	/// Step between button centres: the first sits at x 120, so the third (j = 2) sits at 120 + 2 ×
	/// 185 = 490.
	/// </summary>
	private const float spacing = 185;
	/// <summary>
	/// Strip width per arena: four rows make the content 4 × 162 = 648 wide.
	/// </summary>
	private const float rectSpacing = 162;
	public List<GameObject> arenaListButtons = new List<GameObject>();

	// Saved in the save file and parsed by name from the mission list: keep names and values.
	// The values match ArenaManager.Arenas.
	public enum Arena
	{
		none,
		dojoStudio,
		zenGarden,
		wrestlingRing,
		alleyWay
	}

	public enum ArenaButtonUIState
	{
		Locked,
		Active,
		Purchased,
		Unpurchased
	}

	private Arena currentArena = Arena.none;

	/// <summary>
	/// Setting this only stores the value; unlike LoadArena it does not ask ArenaManager to swap
	/// the arena.
	/// </summary>
	public Arena CurrentArena
	{
		get { return currentArena; }
		set { currentArena = value; }
	}

	public void LoadAllArenaLists()
	{
		// Column order is name, cost, level, keyword, Arena name, description.
		var arenaList = CSVParser.parseCSV(dialogueUI.GetArenaList(), ';');

		RectTransform rt = arenaListsContent.GetComponent<RectTransform>();
		rt.offsetMax = new Vector2(rectSpacing * arenaList.Count, 0);

		for (int j = 0; j < arenaList.Count; j++)
		{
			var eachRow = arenaList[j];
			var buttonObj = Instantiate(arenaButtonPrefab);
			buttonObj.transform.SetParent(arenaListsContent.transform);
			buttonObj.transform.localPosition = new Vector3(120 + (j * spacing), -100, 0);
			buttonObj.transform.localScale = new Vector3(1, 1, 1);
			ArenaButton button = (ArenaButton) buttonObj.GetComponentInChildren(typeof(ArenaButton));
			arenaListButtons.Add(buttonObj);

			button.AttachArenaManager(this);
			button.AttachCoinsManager(coinsManager);
			button.AttachNinjasUI(ninjasUI);

			dialogueUI.ArenaNames.Add(eachRow[0]);
			button.Name = eachRow[0];
			button.Cost = Int32.Parse(eachRow[1]);
			button.Level = Int32.Parse(eachRow[2]);
			button.Keyword = eachRow[3];
			// Int32.Parse and Enum.Parse throw on a value they cannot read; this button is already
			// in arenaListButtons, so it stays there unfilled and later rows are not built.
			button.Arena = (Arena) Enum.Parse(typeof(Arena), eachRow[4]);
			dialogueUI.ArenaDescriptions.Add(eachRow[5]);

			FindArenaImage(button);
			UpdateButtonState(button);
			buttonObj.SetActive(true);
		}
	}

	private void FindArenaImage(ArenaButton btn)
	{
		// Takes the first sprite with this name; with no match ArenaImage keeps whatever the
		// prefab held.
		string imageName = "MasterDojoAtlas_" + btn.Keyword;
		for (int i = 0; i < ninjasUI.ArenaImages.Count; i++)
		{
			if (ninjasUI.ArenaImages[i].name == imageName)
			{
				btn.ArenaImage = ninjasUI.ArenaImages[i];
				break;
			}
		}
	}

	private void UpdateButtonState(ArenaButton btn)
	{
		// The dojo studio is the free arena every player starts with.
		if (btn.Arena == currentArena)
		{
			btn.IsPurchased = true;
			btn.ActiveState();
		}
		else if (btn.Arena == Arena.dojoStudio || btn.IsPurchased || coinsManager.CoinPurchaseIDs.Contains(btn.Keyword))
		{
			btn.PurchasedState();
		}
		else if (btn.Level > levelManager.CurrLevel)
		{
			btn.LockedState();
		}
		else
		{
			btn.UnpurchasedState();
		}
	}

	public void RefreshButtonStates()
	{
		for (int i = 0; i < arenaListButtons.Count; i++)
		{
			UpdateButtonState(arenaListButtons[i].GetComponent<ArenaButton>());
		}
	}

	public void LoadArena(Arena arena)
	{
		if (arena == currentArena)
		{
			return;
		}
		currentArena = arena;
		arenaManager.LoadArena((ArenaManager.Arenas) arena);
	}

	public void SaveArenaData()
	{
		saveGameManager.SaveGameState();
	}

	public string GetArenaName(Arena arena)
	{
		string arenaName = "None";
		// If several buttons share an arena, the last one's name wins; if there is no match
		// (Arena.none, or before loading), the result is "None".
		for (int i = 0; i < arenaListButtons.Count; i++)
		{
			ArenaButton button = arenaListButtons[i].GetComponent<ArenaButton>();
			if (button.Arena == arena)
			{
				arenaName = button.Name;
			}
		}
		return arenaName;
	}
}
