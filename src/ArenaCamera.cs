using UnityEngine;

public class ArenaCamera : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the main camera's viewport every frame.
		GetComponent<Camera>().rect = Camera.main.rect;
	}
}
