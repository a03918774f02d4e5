using UnityEngine;

public class MainGameScreen : GenericGuiScreen
{
	public enum GameMode
	{
		GM_None		= 0,
		GM_ChatFu	= 1,
		GM_Ninjas	= 2,
		GM_CFUSays	= 3,
		GM_Trivia	= 4,
		GM_Dojo		= 5,
	}
	/// <summary>
	/// Mode changes are deferred. ChangeGameMode only records nextMode, and Update performs the
	/// switch on a later frame.
	/// </summary>
	private GameMode currentMode = GameMode.GM_None;
	private GameMode nextMode = GameMode.GM_None;
	private bool updateMode = false;

	[Header("Game Modes (or ui screens)")]
	[SerializeField]
	private GenericGameMode GameMode_NinjaGame = null;
	[SerializeField]
	private GenericGameMode GameMode_TheDojo = null;

	private GenericGameMode currentGameModeObject;

    public PickupManager thePickupManager;

	// Use this for initialization
	void Start () 
	{
		currentMode = GameMode.GM_None;
		nextMode = GameMode.GM_None;
        Init();
        thePickupManager = PickupManager.GetInstance();
	}

	// Update is called once per frame
	void Update ()
	{
		if (updateMode)
		{
			// The old mode exits and is deactivated before the new one is activated and
			// initialised, so the two never run at the same time. A mode with no object here
			// leaves none active.
			if (currentGameModeObject != null)
			{
				currentGameModeObject.ExitMode();
				currentGameModeObject.gameObject.SetActive(false);
				currentGameModeObject = null;
			}

			switch (nextMode)
			{
				case GameMode.GM_None:
					//Default for none
					break;
				case GameMode.GM_Ninjas:
				{
					currentGameModeObject = GameMode_NinjaGame;
					Debug.Log("MainGameScreen:: Switching Mode to GM_Ninjas.");
				}
				break;
				case GameMode.GM_Dojo:
				{
					currentGameModeObject = GameMode_TheDojo;
					Debug.Log("MainGameScreen:: Switching Mode to GM_Dojo.");
				}
				break;
				case GameMode.GM_CFUSays:
					break;
				case GameMode.GM_Trivia:
					break;

				default:
					Debug.LogError("MainGameScreen received bad state '" + nextMode + "'!");
					break;
			}


			currentMode = nextMode;
			if (currentGameModeObject != null)
			{
				currentGameModeObject.gameObject.SetActive(true);
				currentGameModeObject.InitMode();
			}

			updateMode = false;
		}
	}

	/// Called when transitioning to the GUI step
	public override void ShowScreen()
	{
		base.ShowScreen();
		ChangeGameMode(GameMode.GM_None);
	}

	public void FightButtonPressed()
	{
		ChangeGameMode(GameMode.GM_Ninjas);
	}

	public void ChangeGameMode(GameMode p_eGameMode)
	{
		// A request for the current mode or for GM_None is ignored, so asking again for the active
		// mode never restarts it.
		if ((p_eGameMode != currentMode) && (p_eGameMode != GameMode.GM_None))
		{
			nextMode = p_eGameMode;
			updateMode = true;
		}
	}

	/// <summary>
	/// Forwarded to whichever mode object was activated last.
	/// </summary>
	public void OnHit(FightManager.Characters p_eCharacter, Vector3 p_vPos, bool p_bFinish)
	{
		currentGameModeObject.OnHit(p_eCharacter, p_vPos, p_bFinish);
	}

	public void GotPickupable(Pickupable.PickupType p_eType)
	{
		currentGameModeObject.GotPickupable(p_eType);
	}

	public GameMode GetGameMode()
	{
		return currentMode;
	}
}
