/*
 * Forwards clicks to the nearest WordGroupScript on this object or its ancestors, and sets the
 * text of the first UILabel in its children.
 */
using UnityEngine;

public class WordButtonScript : MonoBehaviour {
  private WordGroupScript parentScreen;
  private UILabel label;

	// Use this for initialization
	void Awake () {
    Transform t = transform;
    // Climbs the parent chain until a group is found or the root is passed. With no group found,
    // parentScreen stays null.
    while (parentScreen == null && t != null) {
      if (t.GetComponent<WordGroupScript>() != null) {
        parentScreen = t.GetComponent<WordGroupScript>();
      } else {
        t = t.parent;
      }
    }

    label = (UILabel)transform.GetComponentInChildren(typeof(UILabel));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  void OnClick() {
    parentScreen.ButtonPressed();
  }

  public void SetText(string p_strWord) {
    label.text = p_strWord;
  }
}
