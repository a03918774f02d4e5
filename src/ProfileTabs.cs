/*
 * Fills the five tabs of the profile from the scene's managers. Each Update method reads the
 * managers' current values and writes them straight into its tab's texts and images. No state is
 * kept, so a tab shows what was true at its last call. The methods don't depend on one another and
 * can be called in any order. Each method needs only the managers and fields its own tab uses to
 * be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tabs of the dojo profile: level, bests, currency, words and dojo, each filled from the
/// managers when the profile opens.
/// </summary>
public class ProfileTabs : MonoBehaviour {

	[Header("Managers")]
	[SerializeField] private LevelManager levelManager;
	[SerializeField] private XpManager xpManager;
	[SerializeField] private GameLoop gameLoop;
	[SerializeField] private MissionsManager missionsManager;
	[SerializeField] private CoinsManager coinsManager;
	[SerializeField] private NinjaStarManager ninjaStarManager;
	[SerializeField] private WordListsManager wordListsManager;
	[SerializeField] private CharacterManager characterManager;
	[SerializeField] private Character character;
	[SerializeField] private ArenaSettingManager arenaSettingManager;

	[Header("Level Tab")]
	[SerializeField] private Text levelText;
	[SerializeField] private Text xpText;

	[Header("Bests Tab")]
	[SerializeField] private Text accuracyText;
	[SerializeField] private Text wordStreakText;
	[SerializeField] private Text roundStreakText;
	[SerializeField] private Text roundsWonText;
	[SerializeField] private Text ninjasDefeatedText;
	[SerializeField] private Text missionsCompletedText;

	[Header("Currency Tab")]
	[SerializeField] private Text coinsText;
	[SerializeField] private Text totalCoinsText;
	[SerializeField] private Text coinsUsedText;
	[SerializeField] private Text starsText;
	[SerializeField] private Text starsUsedText;

	[Header("Words Tab")]
	[SerializeField] private Text mostUsedWordListText;
	[SerializeField] private Image mostUsedWordListIcon;

	[Header("Dojo Tab")]
	[SerializeField] private Text characterText;
	[SerializeField] private Text arenaText;
	[SerializeField] private Text itemsBoughtText;

	public void UpdateLevelTab() {
		levelText.text = levelManager.CurrLevel.ToString();
		// The second figure is whatever GetXPtoNextLevel returns; no difference is worked out
		// here. With 120 XP and a result of 300, this shows "120 / 300".
		xpText.text = xpManager.PlayerXPs + " / " + levelManager.GetXPtoNextLevel();
	}

	public void UpdateBestsTab() {
		// The "0" format drops the decimals by rounding, so an accuracy of 87.6 shows as "88%".
		accuracyText.text = gameLoop.OverallAccuracy.ToString("0") + "%";
		wordStreakText.text = gameLoop.BestWordStreak.ToString();
		roundStreakText.text = gameLoop.RoundNumberStreak.ToString();
		// Rounds won, ninjas defeated and missions completed are counted by the missions manager,
		// not the game loop.
		roundsWonText.text = missionsManager.WinRound.ToString();
		ninjasDefeatedText.text = missionsManager.DefeatedNinjas.ToString();
		missionsCompletedText.text = missionsManager.MissionsCompleted.ToString();
	}

	public void UpdateCurrencyTab() {
		coinsText.text = coinsManager.PlayerCoins.ToString();
		totalCoinsText.text = coinsManager.TotalCoins.ToString();
		coinsUsedText.text = coinsManager.CoinsUsedDojo.ToString();
		starsText.text = ninjaStarManager.PlayerNinjaStars.ToString();
		starsUsedText.text = ninjaStarManager.StarsUsed.ToString();
	}

	public void UpdateWordsTab() {
		// The name and the icon come from two separate lookups, so they match only if both calls
		// settle on the same list.
		mostUsedWordListText.text = wordListsManager.FindMostUsedWordList();
		mostUsedWordListIcon.sprite = wordListsManager.FindMostUsedWordList_Icon();
	}

	public void UpdateDojoTab() {
		// The name is found from the body type on the Character component, not from a selection
		// held by the character manager.
		characterText.text = characterManager.GetCharacterName(character.CharBodyType);
		arenaText.text = arenaSettingManager.GetArenaName(arenaSettingManager.CurrentArena);
		// The missions manager works out this count afresh on every call; the profile stores
		// nothing.
		itemsBoughtText.text = missionsManager.CalculateDojoItemsBought().ToString();
	}
}
