using UnityEngine;

[UnityEngine.AddComponentMenu("TextChat/Text Input Manager")]
[RequireComponent(typeof(UIInput))]
public class TextInputManager : MonoBehaviour
{
  /// <summary>
  /// Turns typing into attacks: each completed word has a 25% chance to attack.
  /// </summary>
  private UIInput mInput;
  private bool reselectInput = false;
  private string lastInput = string.Empty;
  private bool lastCharWasSpace = true;

  // Use this for initialization
  void Start()
  {
    mInput = GetComponent<UIInput>();
    mInput.activeColor = Color.black;
  }

  // Update is called once per frame
  void Update()
  {
    if (reselectInput) {
      reselectInput = false;
      // Selection is deferred to the next Update.
      mInput.selected = true;
    }
    
    if (mInput.text.Length > lastInput.Length) {
      // Only newly appended text is scanned, so each character counts once.
      string newWords = mInput.text.Substring(lastInput.Length);
      for (int i = 0; i < newWords.Length; i++) {
        if (newWords[i] == ' ') {
          // A space after a non-space ends a word; repeated spaces do not attack again.
          if (!lastCharWasSpace) {
            // attacks happen when a new word is entered (more or less)
            // only attack if there is a chance to attack ;)
            if (UnityEngine.Random.value < 0.25f) {
              ManagerBase<FightManager>.GetInstance().PlayerAttack();
            }
          }
          lastCharWasSpace = true;
        } else {
          lastCharWasSpace = false;
        }
      }
      
      lastInput = mInput.text;
    } else if (mInput.text.Length < lastInput.Length) {
      // After deletion the baseline shrinks, so retyped text is scanned again.
      lastInput = mInput.text;
    }
  }
}
