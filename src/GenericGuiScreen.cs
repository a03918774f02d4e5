using UnityEngine;

/// <summary>
///		The GenericGuiScreen should contain the properties and methods 
///		common to all gui screen scripts. If there are any functions that 
///		needs to be added, it should start off here 
/// </summary>
public class GenericGuiScreen : MonoBehaviour
{
    public StateManager sm;
	// Used to initialize particular data
	public void Init()
	{
        // Nothing calls Init automatically. Each subclass must call it before using sm.
        sm = StateManager.GetInstance();
	}

	/// Called when transitioning to the GUI step
	public virtual void ShowScreen()
	{
		// Enable the game object
		gameObject.SetActive(true);
	}

	/// Called when transitioning away from the GUI step
	public virtual void HideScreen()
	{
		// Disable the game object
		gameObject.SetActive(false);
	}

}
