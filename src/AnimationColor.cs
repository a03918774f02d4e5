/*
 * Applies newColor to this object's UISprite whenever it changes. The first Update adopts the
 * sprite's own color, which overwrites any preset newColor.
 */
using UnityEngine;

public class AnimationColor : MonoBehaviour
{
	UISprite sprite;
	public Color newColor = Color.white;
	Color oldColor = Color.white;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		if(sprite == null)
		{
			sprite = this.transform.GetComponent<UISprite>();
			oldColor = newColor = sprite.color;
		}
		if(oldColor != newColor)
		{
			oldColor = newColor;
			sprite.color = newColor;
		}
	}
}
