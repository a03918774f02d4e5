using UnityEngine;

public class ScrollerButtonScript : MonoBehaviour
{
	public Scroller scroller = null;
	public float scrollAmount = 0.0f;

	private Vector3 defaultScale = Vector3.zero;
	private Vector3 defaultPosition = Vector3.zero;

	// Called when initialized
	void Awake()
	{
		defaultScale = transform.localScale;
		defaultPosition = transform.localPosition;
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void OnClick()
	{
		if (scroller)
		{
			// Moves content by scrollAmount on y. MoveRelative clamps the move to the content
			// edges.
			scroller.MoveRelative(new Vector3(0.0f, scrollAmount, 0.0f));
		}
	}

	void OnEnable()
	{
		// Undo any scale or position change left from before the button was disabled.
		transform.localScale = defaultScale;
		transform.localPosition = defaultPosition;
	}
}
