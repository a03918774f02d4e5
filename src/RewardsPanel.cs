using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coins, ninja stars and XP won at the end of a round.
/// </summary>
public class RewardsPanel : MonoBehaviour {

	[SerializeField]
	private Text coinsText;

	[SerializeField]
	private Text starsText;

	[SerializeField]
	private Text xpText;

	public void UpdateRewardsText(int coins, int ninjaStars, int xp) {
		coinsText.text = coins.ToString();
		starsText.text = ninjaStars.ToString();
		xpText.text = xp.ToString();
		Debug.Log("RewardsPanel :: rewards are " + coins + " coins, " + ninjaStars + " ninja stars and " + xp + " xp");
	}
}
