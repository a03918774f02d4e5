using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCameraPosition : MonoBehaviour {

    [SerializeField]
    GameObject mainCamera;
    float moveSpeed = 20f;

    public static Vector3 DojoMenuPosition = new Vector3(1.6f, 1.34f, -2.95f);
    public static Vector3 MainMenuPosition = new Vector3(2.0f, 1.0f, -5.0f);
    public static Vector3 InGamePosition = new Vector3(2.0f, 1.0f, -5.0f);
    public static Vector3 EndGamePosition = new Vector3(2.0f, 1.0f, -5.0f);

    #region GAME STATES
    //---- GAME STATES
    public void MoveCamera (Vector3 EndPosition) {
        // An earlier move still running is stopped, so only this one writes the position.
        StopAllCoroutines();
        StartCoroutine(MoveFromTo(mainCamera.transform, mainCamera.transform.position, EndPosition, moveSpeed));
    }

    IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed) {
        // The step is scaled by the distance, so the camera moves at about speed units per second
        // whatever the distance. For example, 4 units at speed 20 with a fixed step of 0.02 s
        // gives t += 0.1 per step, so the move takes 0.2 s.
        float step = (speed / ((a - b).magnitude)) * Time.fixedDeltaTime;
        float t = 0.0f;
        while (t <= 1.0) {
            t += step;
            objectToMove.position = Vector3.Lerp(a, b, t);
            yield return new WaitForFixedUpdate();
        }
        // Snaps to the exact end point, since t usually overshoots 1 on the last step.
        objectToMove.position = b;
    }

    /*
     *  Main Menu: User is at main menu, pressing play form here takes you to Dojo
     *  Dojo Menu: Pressing the Dojo buttom should open the dojo menu
     *  In Game: Initial View of Camera when Ninja is slashing
     *  End Game: When there are three ninjas defeated or player levels up
     */
    #endregion
}
