/*
 * Word-list screen component holding the game mode, button prefab, container, labels and a 90-unit
 * spacing constant.
 */
using UnityEngine;

public class WordListsScreen : MonoBehaviour {
	public DojoGameMode gameMode;
  public GameObject wordListButtonPrefab;
  public GameObject wordListContainer;
  public UILabel description;
	public UILabel titleLabel;

  private const float spacing = 90f;

	// Use this for initialization
	void Start () {
	
	}
}
