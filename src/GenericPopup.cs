/*
 * Base popup that forwards button IDs to the overridable ButtonAction, but only while
 * actionReceived is false; subclasses override OnOpen and OnClose.
 */
using UnityEngine;

public class GenericPopup : MonoBehaviour {

  public float xPos = 0;
  public bool showCloseButton = false;
  public bool actionReceived = false;

  public float popupWidth = 433f;
  public float sidePosition = 210f;
  public float endY = 100f;

  public virtual void OnClose() { }
  public virtual void OnOpen() { }

  public void ButtonPressed(string p_strID) {
    if (!actionReceived) {
      ButtonAction(p_strID);
    }
  }

  public virtual void ButtonAction(string p_strID) { }
}
