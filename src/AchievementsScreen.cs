/*
 * Holds references and a fixed 85-unit spacing for the achievements screen; there is no behavior.
 */
using UnityEngine;

public class AchievementsScreen : MonoBehaviour
{
    public DojoGameMode	gameMode;
	public GameObject achievementButtonPrefab;
	public GameObject achievementsContainer;
	const float spacing = 85f;
}
