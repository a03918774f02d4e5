/*
 * Copies the public animAlpha onto the sibling UILabel's alpha every frame, and forwards TriggerKO
 * and TriggerMove to the parent's GuessedWordScript as StartKO and StartMove.
 */
using UnityEngine;

public class GuessedWordLabelScript : MonoBehaviour
{
	void Start ()
	{
	    label = gameObject.GetComponent<UILabel>();
	}

	void Update ()
	{
	    if (label.alpha != animAlpha)
	    {
	        label.alpha = animAlpha;
	    }
	}

    public void TriggerKO()
    {
        transform.parent.GetComponent<GuessedWordScript>().StartKO();
    }

    public void TriggerMove()
    {
        transform.parent.GetComponent<GuessedWordScript>().StartMove();
    }

    private UILabel label;

    public float animAlpha;
}
