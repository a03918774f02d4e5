using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fade to black and the loading bar shown between scenes. While the animator's "FadeIn" is on,
/// the black image fades in.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	public GameObject BlackScreen;
	public Animator BlackScreenAnim;
	public Image BlackImage;
	public GameObject LoadScreen;
	public Slider SliderItem;

	[SerializeField] private float fadeTime = 0.5f;

	void Update() {
		Color color = BlackImage.color;
		color.a = BlackScreenAnim.GetBool("FadeIn") ? Mathf.Clamp01(color.a + Time.deltaTime / fadeTime) : 0f;
		BlackImage.color = color;
	}
}
