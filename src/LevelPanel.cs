using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level-up pop-up: the new level, its reward coins, and what it unlocks. Names arrive resolved.
/// </summary>
public class LevelPanel : MonoBehaviour {

	[SerializeField] private Text levelText;
	[SerializeField] private Text rewardCoinsText;
	[SerializeField] private Text upgradeText;
	[SerializeField] private Text unlockedText;
	[SerializeField] private Text messageText;
	[SerializeField] private DialogueUI dialogueUI;

	private Animator panelAnim;

	void Awake() {
		panelAnim = GetComponent<Animator>();
	}

	public void UpdateLevelText(int newLevel, string rewardCoins, string upgradeName, string char1Name, string char2Name,
		string acc1Name, string acc2Name, string arenaName, string message) {
		levelText.text = newLevel.ToString();
		rewardCoinsText.text = rewardCoins;
		upgradeText.text = string.IsNullOrEmpty(upgradeName) ? dialogueUI.GetNoPowerupText() : upgradeName;

		// Only the names of real unlocks are listed; "None" stands for nothing unlocked.
		string unlocked = "";
		foreach (string itemName in new string[] { char1Name, char2Name, acc1Name, acc2Name, arenaName }) {
			if (!string.IsNullOrEmpty(itemName) && itemName != "None" && itemName != dialogueUI.AccessoryNames[0]) {
				unlocked += (unlocked.Length > 0 ? ", " : "") + itemName;
			}
		}
		unlockedText.text = unlocked.Length > 0 ? unlocked : dialogueUI.GetNoneUnlockedText();
		messageText.text = message;
		Debug.Log("LevelPanel :: level " + newLevel + ", " + rewardCoins + " coins, unlocked: " + unlockedText.text);
	}

	public void SlidePanelIn() {
		gameObject.SetActive(true);
		panelAnim.SetTrigger("SlideIn");
	}
}
