using UnityEngine;

/// <summary>
/// The game logo on the main menu.
/// </summary>
public class NinjasLogoAnims : MonoBehaviour {

	[SerializeField] private Animator logoAnim;

	public void PlayLogoAnim() {
		logoAnim.SetTrigger("Play");
	}
}
