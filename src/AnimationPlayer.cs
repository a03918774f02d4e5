using UnityEngine;

/// <summary>
/// Plays every child Animation together and hides itself once none is still playing.
/// </summary>
public class AnimationPlayer : MonoBehaviour {

	private bool playing = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(playing)
		{
			bool tempPlaying = false;
			// Each child must have an Animation component, or this throws.
			for(int i = 0; i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if(child.GetComponent<Animation>().isPlaying)
				{
					tempPlaying = true;
				}
			}
			playing = tempPlaying;
			if(!playing)
			{
				gameObject.SetActive(false);
			}
		}
	}

	public bool isPlaying()
	{
		return playing;
	}

	public void Play()
	{
		// The object is activated first, so the children's animations start while active.
		gameObject.SetActive(true);
		for(int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			child.GetComponent<Animation>().Play();
		}
		playing = true;
	}
}
