/*
 * Turns the upgrade list text from DialogueUI into one dojo button per row, laid out left to right
 * in a scrolling content object, and fills each button's values, icon and state. Each row's name
 * and description are appended to DialogueUI's lists in the same order as the buttons. Each call
 * to LoadAllUpgradeLists adds new buttons and entries without removing earlier ones.
 * UpdateActiveUpgrade stores the chosen upgrade and saves the game; RefreshButtonStates re-applies
 * the state rules to every created button.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Builds the dojo's upgrade buttons from the UpgradesList supplied by DialogueUI and holds the
/// active upgrade, which the round reads (PowerUp2 star refund, PowerUp3 five hearts, PowerUp4 more XP).
/// </summary>
public class UpgradesManager : MonoBehaviour
{
	[Header("Managers")]
	[SerializeField] private DialogueUI dialogueUI;
	[SerializeField] private NinjasUI ninjasUI;
	[SerializeField] private LevelManager levelManager;
	[SerializeField] private CoinsManager coinsManager;
	[SerializeField] private SaveGameManager saveGameManager;

	[Header("Upgrades")]
	[SerializeField] private GameObject upgradeButtonPrefab;
	[SerializeField] private GameObject upgradeListContent;
	private const float spacing = 185;
	private const float rectSpacing = 162;
	public List<GameObject> upgradeButtons = new List<GameObject>();

	// Saved by name and value in the save file: keep both.
	public enum Upgrade
	{
		None,
		PowerUp1,
		PowerUp2,
		PowerUp3,
		PowerUp4
	}

	public enum UpgradeButtonUIState
	{
		Locked,
		Active,
		Purchased,
		Unpurchased
	}

	private Upgrade activeUpgrade = Upgrade.None;

	public Upgrade ActiveUpgrade
	{
		get { return activeUpgrade; }
		set { activeUpgrade = value; }
	}

	public void LoadAllUpgradeLists()
	{
		// Column order is name, cost, level, keyword, Upgrade name, description.
		var upgradeList = CSVParser.parseCSV(dialogueUI.GetUpgradeList(), ';');

		RectTransform rt = upgradeListContent.GetComponent<RectTransform>();
		// Widens the content's right edge by 162 per row (four rows give 648) so the scroll view
		// can reach the later buttons.
		rt.offsetMax = new Vector2(rectSpacing * upgradeList.Count, 0);

		for (int j = 0; j < upgradeList.Count; j++)
		{
			var eachRow = upgradeList[j];
			var buttonObj = Instantiate(upgradeButtonPrefab);
			buttonObj.transform.SetParent(upgradeListContent.transform);
			// Row j sits at x = 120 + 185j, so the third row (j = 2) is at 490.
			buttonObj.transform.localPosition = new Vector3(120 + (j * spacing), -100, 0);
			buttonObj.transform.localScale = new Vector3(1, 1, 1);
			UpgradeButton button = (UpgradeButton) buttonObj.GetComponentInChildren(typeof(UpgradeButton));
			upgradeButtons.Add(buttonObj);

			button.Index = j;
			button.AttachUpgradesManager(this);
			button.AttachCoinsManager(coinsManager);
			button.AttachNinjasUI(ninjasUI);

			// Names and descriptions are appended in row order, so entry j in each list belongs to
			// the button with Index j.
			dialogueUI.UpgradesNames.Add(eachRow[0]);
			button.Name = eachRow[0];
			// Int32.Parse throws on a non-numeric cost or level, and Enum.Parse throws when column
			// 4 is not an Upgrade member name.
			button.Cost = Int32.Parse(eachRow[1]);
			button.Level = Int32.Parse(eachRow[2]);
			button.Keyword = eachRow[3];
			button.UpgradeType = (Upgrade) Enum.Parse(typeof(Upgrade), eachRow[4]);
			dialogueUI.UpgradesDescriptions.Add(eachRow[5]);

			FindUpgradeImage(button);
			UpdateButtonState(button);
			buttonObj.SetActive(true);
		}
	}

	private void FindUpgradeImage(UpgradeButton btn)
	{
		// The first sprite whose name matches is used; when none matches, the icon is left
		// unchanged.
		string imageName = "MasterDojoAtlas_" + btn.Keyword;
		for (int i = 0; i < ninjasUI.UpgradeImages.Count; i++)
		{
			if (ninjasUI.UpgradeImages[i].name == imageName)
			{
				btn.IconImage = ninjasUI.UpgradeImages[i];
				break;
			}
		}
	}

	private void UpdateButtonState(UpgradeButton btn)
	{
		// Same priority as the character buttons: active, then owned, then locked by level, then for sale.
		if (btn.UpgradeType == activeUpgrade)
		{
			// The active upgrade also counts as owned.
			btn.IsPurchased = true;
			btn.ActiveState();
		}
		else if (btn.IsPurchased || coinsManager.CoinPurchaseIDs.Contains(btn.Keyword))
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
		for (int i = 0; i < upgradeButtons.Count; i++)
		{
			UpdateButtonState(upgradeButtons[i].GetComponent<UpgradeButton>());
		}
	}

	public void UpdateActiveUpgrade(Upgrade upgrade)
	{
		activeUpgrade = upgrade;
		Debug.Log("UpgradesManager :: active upgrade is now " + upgrade);
		saveGameManager.SaveGameState();
	}
}
