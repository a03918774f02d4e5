/*
 * Shows a guessed word with optional KO and starburst effects. Update slides the label from
 * startPos to endPos over maxTime seconds. StartKO plays the KO sound and both animations only
 * when showKO is set, Hide deactivates all three objects, and IsPlaying is true while any of their
 * animations runs.
 */
using UnityEngine;

public class GuessedWordScript : MonoBehaviour
{
	public UILabel label;
	public UISprite starburst;
	public UISprite ko;
	public Camera mainCamera;
	public Camera guiCamera;

	private float maxTime = 0.2f;
	private float previousAlpha = 0.0f;

	private Vector3 startPos = Vector3.zero;
	private Vector3 endPos = Vector3.zero;
	private float time = 0.0f;

	private State currState = State.Win;
	private string[] stateColor = { "[FF0000]", "[2abdFF]", "[FF0000]"};
	private bool showKO = false;

	public enum State
	{
		Lose = 0,
		Win = 1,
		Trap = 2,
	}


// Use this for initialization
void Start ()
	{
	}

	public void Trigger(Vector3 p_vPos, string p_strWord, bool p_bKO)
	{
	}

	public bool IsPlaying()
	{
		return label.GetComponent<Animation>().isPlaying || ko.GetComponent<Animation>().isPlaying || starburst.GetComponent<Animation>().isPlaying;
	}

	// Update is called once per frame
	void Update ()
	{
		//relocate the hint to make it float
		if (time < maxTime)
		{
			time += Time.deltaTime;
			// Clamping to maxTime makes the last lerp land exactly on endPos, and the outer check
			// then stops further movement.
			if (time >= maxTime)
				time = maxTime;
			label.transform.localPosition = Vector3.Lerp(startPos, endPos, time / maxTime);
		}
	}

	public void StartKO()
	{
		if (showKO)
		{
			ManagerBase<FightManager>.GetInstance().PlayAudio("Round/sfx_round_KO", Vector3.zero, 1f);
			ko.gameObject.SetActive(true);
			starburst.gameObject.SetActive(true);
			ko.GetComponent<Animation>().Play("KO");
			starburst.GetComponent<Animation>().Play("starburst");
		}
	}

	public void StartMove()
	{
	}

	public void Hide()
	{
		ko.gameObject.SetActive(false);
		starburst.gameObject.SetActive(false);
		label.gameObject.SetActive(false);
	}
}
