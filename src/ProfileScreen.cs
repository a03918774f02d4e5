/*
 * Fills NinjasPage's labels from Stats each time the screen is enabled and again after the stats
 * are cleared.
 */
using UnityEngine;

public class ProfileScreen : GenericGuiScreen {
	public DojoGameMode gameMode;
	public StatPage NinjasPage;
	void OnEnable(){
		this.rebind ();
	}

	void clearStats(){
		Stats.Clear ();
		this.rebind ();
	}

	void rebind(){
		// AccuracyRate is scaled to a percentage and NaN is shown as 0. "n1" keeps one decimal, so
		// a rate of 0.756 becomes "75.6%".
		float accuracyRate = Stats.AccuracyRate*100;
		if(double.IsNaN(accuracyRate)){
			accuracyRate = 0;
		}
		// The order of these five strings must match the order of StatPage's labels.
		NinjasPage.stats = new string[]{Stats.TotalNinjaAttacks.ToString(),Stats.NinjaAttacksSurvived.ToString(),accuracyRate.ToString("n1")+"%",Stats.TotalNinjasDefeated.ToString(),Stats.TotalCoinsCollectedInNinjas.ToString()};
	}

	public void BackDojoMenuButtonPressed(){
		gameMode.ShowScreen(DojoGameMode.Screens.MainMenu);
	}
}
