/*
 * Sets the Y rotation of the attached object: two methods snap it to fixed facings of 180 or 120
 * degrees, and two turn it 10 degrees either way from its current facing.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour
{
	private Vector3 playerEulerAngles = new Vector3(0f, 00f, 0f);
	private Vector3 originalPlayerEulerAngles = new Vector3(0f, 180f, 0);
	private Vector3 dojoPlayerEulerAngles = new Vector3(0f, 120f, 0f);

	public void UpdatePositionDojo()
	{
		this.transform.eulerAngles = dojoPlayerEulerAngles;
	}

	public void UpdatePositionOriginal() {
		this.transform.eulerAngles = originalPlayerEulerAngles;
	}
	
	/// <summary>
	/// Each call turns 10 degrees from the current facing; the value is not wrapped.
	/// </summary>
	public void UpdatePositionLeft() {
		playerEulerAngles = this.transform.eulerAngles;
		playerEulerAngles.y += 10f;
		this.transform.eulerAngles = playerEulerAngles;
	}
	/// <summary>
	/// Mirror of UpdatePositionLeft, subtracting 10 degrees instead.
	/// </summary>
	public void UpdatePositionRight() {
		playerEulerAngles = this.transform.eulerAngles;
		playerEulerAngles.y -= 10f;
		this.transform.eulerAngles = playerEulerAngles;
	}
}
