/*
 * Pushes the round timer, round label and heart count into Unity UI elements set in the Inspector.
 * Start only logs an error when a reference is unassigned or a sprite array has the wrong length.
 * Which heart sprite set is used depends on whether PowerUp3 is the active upgrade.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GUIWrangler : MonoBehaviour {

	[SerializeField] UnityEngine.UI.Text roundTimerUI;
	[SerializeField] UnityEngine.UI.Text roundNumberUI;
	[SerializeField] UpgradesManager upgradeManager;
	[SerializeField] DialogueUI dialogueUI;
	[SerializeField] UnityEngine.UI.Image heartsUI;
	[SerializeField] Sprite[] heartImagesThree;
    [SerializeField]
	Sprite[] heartImagesFive;

    void Start () {

		// Each array holds one sprite per heart count, with full at index 0 and empty at the last
		// index, which is the layout setHeartsValue indexes into.
		if (!roundTimerUI || !roundNumberUI || !heartsUI || heartImagesThree.Length != 4 || heartImagesFive.Length != 6) {
			Debug.LogError ("GUIWrangler is missing Inspector assignments!");
		}
	}
	
	public void setRoundTimerValue(float timeLeft) {
		if (timeLeft <= 0.0f) {
			roundTimerUI.text = "0.0s";
		} else {
			// The float is rounded to two decimals, so 3.456 seconds shows as 3.46s. Zero or
			// negative time is pinned to 0.0s above.
			double msToDisplay = Math.Round(timeLeft, 2);
			roundTimerUI.text = msToDisplay.ToString() + "s";
		}
	}

	public void setRoundNumber(int roundNumber) {
		roundNumberUI.text = dialogueUI.GetRound () + roundNumber.ToString();
	}

	public void setHeartsValue(int hearts) {
		if (upgradeManager.ActiveUpgrade == UpgradesManager.Upgrade.PowerUp3) {
			// The sprite index runs opposite to the count: the full count uses index 0, 4 hearts
			// uses index 1 and 0 hearts uses index 5. Any other count only logs an error and keeps
			// the current sprite.
			if (hearts == Player.MAX_HEARTS_POWERUP3) {
                heartsUI.overrideSprite = heartImagesFive[0];
			} else if (hearts == 0) {
                heartsUI.overrideSprite = heartImagesFive[5];
			} else if (hearts == 1) {
                heartsUI.overrideSprite = heartImagesFive[4];
			} else if (hearts == 2) {
                heartsUI.overrideSprite = heartImagesFive[3];
			} else if (hearts == 3) {
                heartsUI.overrideSprite = heartImagesFive[2];
			} else if (hearts == 4) {
                heartsUI.overrideSprite = heartImagesFive[1];
            } else {
				Debug.LogError("GUIWrangler.setHeartsValue() given bad hearts count of " + hearts);
			}
		} else {
			if (hearts == Player.MAX_HEARTS) {
                heartsUI.overrideSprite = heartImagesThree[0];
            } else if (hearts == 0) {
                heartsUI.overrideSprite = heartImagesThree[3];
            } else if (hearts == 1) {
                heartsUI.overrideSprite = heartImagesThree[2];
            } else if (hearts == 2) {
                heartsUI.overrideSprite = heartImagesThree[1];
            } else {
				Debug.LogError("GUIWrangler.setHeartsValue() given bad hearts count of " + hearts);
			}
		}
	}

}
