/*
 * Each frame this turns the left and right walls outward by half of aspect times vertical field of
 * view, a rough horizontal view angle. For example, aspect 16/9 with fov 60 gives ±53.3 degrees.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour
{
	public GameObject leftWall;
	public GameObject rightWall;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float aspect = (Camera.main.aspect) * (Camera.main.fieldOfView);
		
		Quaternion left = leftWall.transform.localRotation;
		left.eulerAngles = new Vector3(0, -aspect/2, 0);
		leftWall.transform.localRotation = left;
		
		Quaternion right = rightWall.transform.localRotation;
		right.eulerAngles = new Vector3(0, aspect/2, 0);
		rightWall.transform.localRotation = right;
	}
}
