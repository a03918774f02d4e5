/*
 * Upgrades screen component holding the game mode, labels, button prefab, container and a 90-unit
 * spacing constant.
 */
using UnityEngine;

public class UpgradesScreen : MonoBehaviour {
  public DojoGameMode gameMode;
	public UILabel description;
	public UILabel titleLabel;
  public GameObject upgradesButtonPrefab;
  public GameObject upgradesContainer;

  private const float spacing = 90f;
  
	// Use this for initialization
	void Start () {
	
	}
}
