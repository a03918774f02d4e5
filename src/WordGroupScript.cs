/*
 * Shows one Word: the target word on the button, the trap words as a comma-separated list and a
 * star sprite sized for its difficulty.
 */
using UnityEngine;

public class WordGroupScript : MonoBehaviour {
  public WordButtonScript button;
  public UILabel traps;
  public UISprite stars;
  private Word selectedWord;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  public void SetWord(Word p_Word) {
    selectedWord = p_Word;
    button.SetText(selectedWord.m_sTargetWord);
    string trapsString = string.Empty;
    // A separator goes between items only, so ["cat", "dog"] becomes "cat, dog". An empty list
    // leaves the label empty.
    for (int i = 0, count = selectedWord.m_sTrapWords.Count; i < count; i++) {
      trapsString += selectedWord.m_sTrapWords[i];
      if (i != count - 1) {
        trapsString += ", ";
      }
    }

    traps.text = trapsString;

    int difficulty = p_Word.m_iDifficulty;

    // Difficulty 0 is replaced by a random 1 to 3, since the integer maximum is excluded.
    if (difficulty == 0) {
      difficulty = Random.Range(1, 4);
    }

    // Each sprite gets its own scale to fit its width. A difficulty outside 1 to 3 leaves the
    // previous sprite and scale in place.
    switch (difficulty) {
      case 1:
        stars.spriteName = "1_stars";
        stars.transform.localScale = new Vector3(51f, 39f, 1f);
        break;
      case 2:
        stars.spriteName = "2_stars";
        stars.transform.localScale = new Vector3(89f, 38f, 1f);
        break;
      case 3:
        stars.spriteName = "3_stars";
        stars.transform.localScale = new Vector3(124f, 40f, 1f);
        break;
    }
  }

  public void ButtonPressed() {
    // OnClick pressed
  }
}
