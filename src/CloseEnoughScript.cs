using UnityEngine;

public class CloseEnoughScript : MonoBehaviour 
{
	public float alpha = 0.0f;
	private float lastAlpha = 0.0f;
	private UILabel label = null;
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		if (label == null)
			label = gameObject.GetComponent<UILabel>();
		
		// label.alpha is written only when the public alpha changes, so animating the field drives
		// the label without a write every frame.
		if (lastAlpha != alpha)
		{
			label.alpha = alpha;
			lastAlpha = alpha;
		}
	}
}
