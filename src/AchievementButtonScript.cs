/*
 * Holds the label, icon and description for one achievement button; OnHover does nothing.
 */
using UnityEngine;

public class AchievementButtonScript : MonoBehaviour 
{
	public AchievementsScreen screen;

	public UILabel buttonName;
	public UISprite icon;

	public string description;

	public void OnHover()
	{
	}
}
