/*
 * Toggles an uppercase flag for the on-screen keyboard and swaps the key's sprite to match; other
 * code reads the flag through Uppercase.
 */
using UnityEngine;
using UnityEngine.UI;

public class OSKUppercaseButton : MonoBehaviour {

    [SerializeField]
    private Sprite uppercaseOn;
    [SerializeField]
    private Sprite uppercaseOff;
    [SerializeField]
    private Image uppercaseImage;

    /// <summary>
    /// Starts false, and uppercaseImage keeps its initial sprite until the first toggle.
    /// </summary>
    private bool uppercase;
    public bool Uppercase { get { return uppercase; } }

    // Use this for initialization
    void Start () {
		
	}

    public void UppercaseInput()
    {
        if (uppercase)
        {
            uppercase = false;
            uppercaseImage.sprite = uppercaseOff;
        }
        else
        {
            uppercase = true;
            uppercaseImage.sprite = uppercaseOn;
        }
    }
}
