using UnityEngine;
using UnityEngine.UI;

public class DojoGameMode : GenericGameMode
{
	#region Data Members
	public enum Screens
	{
		Character,
		Profile,
		WordsList,
		MainMenu,
	}
	

	
	private Screens activeScreen = Screens.MainMenu;
	public GameObject[] screens;
	
	public Text coinLabel;

	public GameObject backBtn;
	#endregion
	
	#region Mono
	void Awake()
	{
		Init();
	}
	
	void Update()
	{
	}

	public void Start()
	{
	}
	#endregion
	
	#region Generic Members
	public override void InitMode()
	{
		fightManager.player.MoveTo(new Vector3(1.7f, 0, 1), 0.25f);
        fightManager.player.ForceAnim("Idle");
		
		fightManager.PlayCameraAnimation("ToDojo");
	}
	
	public override void ExitMode()
	{
		fightManager.player.MoveTo(FightManager.PLAYER_CHATFU_POSITION, 0.25f);
		
		// Speed -1 makes PlayCameraAnimation start the clip at its end, so the entry camera move
		// plays backwards.
		fightManager.PlayCameraAnimation("ToDojo", -1f);
	}
	#endregion
	
	
	#region Screen State Members
	/// <summary>
	/// Because activeScreen starts at MainMenu, the first call hides screens[3]; asking for the
	/// already active screen does nothing.
	/// </summary>
	public void ShowScreen(Screens screen)
	{
		if(screen != activeScreen)
        {
			screens[(int)activeScreen].SetActive(false);
			screens[(int)screen].SetActive(true);
			activeScreen = screen;
		}
	}
	#endregion
	
	
	#region UI Callbacks
	/// <summary>
	/// Two steps back: a sub-screen returns to the main menu, and the main menu leaves the mode
	/// through ChangeGameMode with GM_None.
	/// </summary>
	public void BackButtonPressed()
	{
		if(activeScreen != Screens.MainMenu)
			ShowScreen(Screens.MainMenu);
		else
			MainGameScreen.ChangeGameMode( global::MainGameScreen.GameMode.GM_None );
	}
	#endregion
}
