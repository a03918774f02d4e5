/*
 * Shows or hides the defeat panel and plays the defeat sound. When giveUp is set, Show clears
 * hasUpgrade. It then shows either the bonus text or the bonus icon, never both. Hide clears
 * giveUp, so the flag lasts for one defeat.
 */
using UnityEngine;

public class DefeatScreen : MonoBehaviour {
  public UILabel bonusText;
  public UISprite bonusIcon;

  private bool hasUpgrade = false;
  public bool giveUp = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  public void Show() {
    if (giveUp) {
      hasUpgrade = false;
    }

    gameObject.SetActive(true);
    bonusText.gameObject.SetActive(!hasUpgrade);
    bonusIcon.gameObject.SetActive(hasUpgrade);
    
    ManagerBase<FightManager>.GetInstance().PlayAudio("Round/sfx_round_player_defeat", Vector3.zero, 1.0f);
  }

  public void Hide() {
    gameObject.SetActive(false);
    giveUp = false;
  }
}
