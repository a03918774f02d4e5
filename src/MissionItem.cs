/*
 * Holds the on-screen state of one mission row. Setting TargetValue or CurrValue rewrites the
 * progress text, with the current count capped at the target. CompleteState shows the complete
 * marker and fills the progress to the target, and IncompleteState hides that marker.
 * itemButtonState records which of the two was called last.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the missions list: its icon, description, progress and difficulty, shown complete or not.
/// </summary>
public class MissionItem : MonoBehaviour
{
    [SerializeField] private Text descriptionText;
    [SerializeField] private Text progressText;
    [SerializeField] private Image iconImage;
    [SerializeField] private Image difficultyImage;
    [SerializeField] private GameObject completeObject;

    private int targetValue;
    private int currValue;

    /// <summary>
    /// Only IncompleteState and CompleteState change this value. It stays at the enum's default
    /// until one of them runs.
    /// </summary>
    public MissionsManager.MissionItemUIState itemButtonState { get; private set; }
    public string ItemEnum { get; set; }
    public MissionsManager.MissionType MissionType { get; set; }

    public string Description { get { return descriptionText.text; } set { descriptionText.text = value; } }
    public int TargetValue { get { return targetValue; } set { targetValue = value; UpdateProgressText(); } }
    public int CurrValue { get { return currValue; } set { currValue = value; UpdateProgressText(); } }
    public Sprite Icon { get { return iconImage.sprite; } set { iconImage.sprite = value; } }
    public Sprite Difficulty { get { return difficultyImage.sprite; } set { difficultyImage.sprite = value; } }

    private void UpdateProgressText()
    {
        // Each setter calls this with whatever the other field holds at that moment. So with a
        // target of 5, a current value of 7 shows "5/5". A current value of 3 set before the
        // target is shown as "3/0" until TargetValue is set.
        progressText.text = Mathf.Min(currValue, targetValue) + "/" + targetValue;
    }

    public void IncompleteState()
    {
        itemButtonState = MissionsManager.MissionItemUIState.Incomplete;
        completeObject.SetActive(false);
    }

    public void CompleteState()
    {
        itemButtonState = MissionsManager.MissionItemUIState.Complete;
        completeObject.SetActive(true);
        // This writes the full count whatever currValue is. A later set of CurrValue or
        // TargetValue replaces it with the capped count again.
        progressText.text = targetValue + "/" + targetValue;
    }
}
