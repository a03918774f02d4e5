/*
 * Restores the button's starting local scale and position every time it is enabled. At Start it
 * finds the nearest GenericGuiScreen, checking itself first and then its ancestors, and caches the
 * first UILabel below it for SetLabel.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{

    public string buttonID = string.Empty;
    //The Button's Parent GUI Screen
    GenericGuiScreen parentScreen = null;
    UILabel label = null;

	Vector3 defaultScale = Vector3.zero;
	Vector3 defaultPosition = Vector3.zero;

	// Called when initialized
	void Awake()
	{
		defaultScale = transform.localScale;
		defaultPosition = transform.localPosition;
	}

	// Use this for initialization
    void Start()
    {
		Transform theParent = transform;
		// The loop stops at the first match. If no transform has a GenericGuiScreen, it ends at
		// the root and parentScreen stays null.
		while (parentScreen == null && theParent != null)
		{
			if (theParent.GetComponent<GenericGuiScreen>() != null)
			{
				parentScreen = theParent.GetComponent<GenericGuiScreen>();
			}
			else
			{
				theParent = theParent.parent;
			}
		}

		label = (UILabel)transform.GetComponentInChildren(typeof(UILabel));
    }
	
	// Update is called once per frame
	void Update()
	{
	}

	void OnClick()
	{
        Debug.Log("I was clicked: " + buttonID);
	}

    public void SetLabel(string p_sText)
    {
        if (label)
        {
            label.text = p_sText;
        }
    }

	void OnEnable()
	{
		// Awake runs before the first OnEnable, so later enables undo any scale or position change
		// made while the button was active.
		transform.localScale = defaultScale;
		transform.localPosition = defaultPosition;
	}

}
