using UnityEngine;

// Base class for MiniGameScene game modes (Caretaking, Feeding, Training, etc.)
public class GenericGameMode : MonoBehaviour
{
	/// <summary>
	/// Both cameras are looked up by name the first time they are needed and then reused.
	/// </summary>
	private Camera mainCamera;												/// The camera that the actor in the game view is projected on
	private Camera guiCamera;												/// The camera that renders the UI for the minigame

	/// <summary>
	/// The serialized screen is only stored here and exposed through the MainGameScreen property.
	/// </summary>
	[Tooltip("E.g. for NinjasUICanvas object in MiniGame screne, drag and drop MiniGame child object here.")]
	[SerializeField]
	private MainGameScreen mainGameScreen;

	// --- Accessors ---
	protected FightManager fightManager
	{
		// Looked up on every access instead of being cached.
		get { return FightManager.GetInstance(); }
	}
	
	public MainGameScreen MainGameScreen
	{
		get { return mainGameScreen; }
	}
	// --- Accessors ---
	
	public void Init()
	{
	}

	// mark: Interface based functions
	public virtual void InitMode()
	{
	}
	
	public virtual void ExitMode()
	{
	}
	
	public virtual void GotPickupable(Pickupable.PickupType p_eType)
	{
	}
	
	public virtual void OnHit(FightManager.Characters p_eCharacter, Vector3 p_vPos, bool p_bFinish)
	{
	}
	
	// --- Utility Functions ---
	/// - Determines the location on screen that the aournd thought/speech bubble should be over the comic art.
	/// Used when the camera on the actor has not been instantiated yet.
	/// - 'p_vWorldSpace' is the actor's world-space
	/// - 'p_vRelativeSize' is based on the screenspace of the UI element.  If set to Vector2.zero, it will be ignored, and
	///  otherwise, the UI elements width and heights values will be clamped within the camera view
	/// - 'p_vLocalSize' Is the localsize of the screens gui function, multiplied by the relative size to get the screenspace dimensions.
	///  If p_vRelativeSize is set to Vector2.zero, this value is ignored.
	/// returns the position on the screen for this speech element
	public Vector3 worldToScreenSpace( Vector3 p_vWorldSpace, Vector2 p_vRelativeSize, Vector3 p_vLocalSize )
	{
		// Assumes scene objects named "Gui Camera" and "Main Camera" exist, each with a Camera;
		// otherwise this throws.
		if(guiCamera == null)
			guiCamera = GameObject.Find("Gui Camera").GetComponent<Camera>();
		if(mainCamera == null)
			mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		Vector3 vScreenSpace = mainCamera.WorldToScreenPoint( p_vWorldSpace );
		// Shifts y down by the GUI camera height.
		vScreenSpace.y -= guiCamera.pixelHeight;
		
		// Clamping needs both sizes set; a zero for either one skips it.
		if(p_vRelativeSize != Vector2.zero && p_vLocalSize != Vector3.zero)
		{
			// need to check that we can fit this inside our gui camera-space
			Vector2 vDimensions = p_vRelativeSize;
			vDimensions.x *= p_vLocalSize.x;
			vDimensions.y *= p_vLocalSize.y;

			// Only x is clamped, so the element's horizontal centre stays half its width inside
			// the main camera's pixel rect.
			vScreenSpace.x = Mathf.Clamp(vScreenSpace.x, mainCamera.pixelRect.x + vDimensions.x / 2.0f, mainCamera.pixelRect.x + mainCamera.pixelRect.width - vDimensions.x / 2.0f);
		}

		// Just subtract the world space of this object to get the bubble where it needs to be.
		vScreenSpace -= gameObject.transform.localPosition;
		
		return vScreenSpace;
	}
	// --- Utility Functions ---
}
