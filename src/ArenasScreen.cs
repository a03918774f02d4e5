using UnityEngine;

public class ArenasScreen : MonoBehaviour {
  /// <summary>
  /// Fields are assigned in the scene; this screen has no behaviour of its own.
  /// </summary>
  public DojoGameMode gameMode;
  public UILabel title;
  public UILabel description;

	// Use this for initialization
	void Start () {
	
	}
}
