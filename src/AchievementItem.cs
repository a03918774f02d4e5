/*
 * Displays one achievement: Title and Description read and write the text of two assigned UI Text
 * components directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour
{
    [SerializeField]
    Text titleText = null;

    [SerializeField]
    Text descriptionText = null;

    public string Title {
        get { return titleText.text; }
        set { titleText.text = value; }
    }

    public string Description {
        get { return descriptionText.text; }
        set { descriptionText.text = value; }
    }
}
