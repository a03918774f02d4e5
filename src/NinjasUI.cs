using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class NinjasUI : MonoBehaviour {
	// singleton instance of this class
	public static NinjasUI instance;
    /// <summary>
    /// A PlayerPrefs key. Value 0 or no entry means the first round has not started yet.
    /// </summary>
    public static String playedKey = "firstTime";

#region "Serializable Fields"
	// link to other scripts
	[Header("Link to Other Scripts")]
	[SerializeField] private GameLoop gameLoop;
    [SerializeField] private Player player;						// for both the player prefab and editable player object
    [SerializeField] private Character character;				// for both the character prefab and editable character object
	[SerializeField] private WordListsManager wordListsManager;
	[SerializeField] private ArenaSettingManager arenaSettingManager;
	[SerializeField] private CoinsManager coinsManager;
	[SerializeField] private CharacterManager characterManager;
	[SerializeField] private UpgradesManager upgradesManager;
	[SerializeField] private LevelManager levelManager;
	[SerializeField] private MissionsManager missionsManager;
	[SerializeField] private NinjaStarManager ninjaStarManager;
	[SerializeField] private XpManager xpManager;
	[SerializeField] private ProfileTabs profileTabs;
	[SerializeField] private PurchaseSelection purchaseSelection;
	[SerializeField] private RateUsPanel rateUsPanel;
	[SerializeField] private SaveGameManager saveGameManager;
	[SerializeField] private OnScreenKeyboard onScreenKeyboard;
	[SerializeField] private SelectedLanguage selectedLanguage;
    
    
    // camera reference
	[Header("Main Camera")]
	[SerializeField] private GameObject mainCamera;
    private Animator animCamera;
    
    // dialogue UI script
    [Header("Tutorial Dialogue")]
    [SerializeField] private DialogueUI dialogueUI;
    
    // audio script
    [Header("Music and Sound")]
    [SerializeField] private AudioManager audioManager;
    [SerializeField] private MusicManager musicManager;
    public GameObject musicCrossToggle;
    public GameObject sfxCrossToggle;

    // audio sources
    [SerializeField] private AudioItem GUICanvasAudioItem;
    [SerializeField] private AudioItem UIBtnAudioItem;
    [SerializeField] private AudioItem GameAudioItem;

	// UI-dependent variables
	[Header("UI Elements: Tutorial Panel")]
    // text field that contains tutorial information
    [SerializeField] private Text TitleText;
    private int tutorialDescription_i;

    // tutorial side panel
    [SerializeField] private GameObject TutorialSidePanel;
    private Animator tsp_anim;
    
    // tutorial description text
    [SerializeField] private Text TutorialDescriptionText;

    // tutorial next button
    [SerializeField] private GameObject TutorialNextButton;
    private Button nextButton;
    
    /// <summary>
    /// Exactly one of these flags is set when a cyclable tutorial opens, telling the Next button
    /// which text set to cycle. All are cleared when the panel closes.
    /// </summary>
    private bool profilePanel;
    private bool selectPanel;
    private bool winPanel;
    private bool losePanel;
    private bool introPanel;

    [Header("UI Elements: Main Menu")]
	[SerializeField] private GameObject MainMenuPanel;
    [SerializeField] private NinjasLogoAnims ninjasLogo;
	[SerializeField] private Button fightButton;
	[SerializeField] private Button dojoButton;
	[SerializeField] private Button leaderboardButton;
	[SerializeField] private Button creditsButton;
	[SerializeField] private Button musicButton;
	[SerializeField] private Button audioButton;
	[SerializeField] private Button achievementButton;
	[SerializeField] private Button tutorialButton;
    [SerializeField] private Button languageButton;

    [Header("UI Elements: Missions Menu")]
	[SerializeField] private GameObject MissionsPanel;
	[SerializeField] private GameObject missionSelectionPanel;
	[SerializeField] private GameObject missionsCloseIcon;
	private Animator mp_anim;
	private bool isopen;
	[SerializeField] private GameObject missionBattleScrollView;
	[SerializeField] private GameObject missionBattleContent;
	[SerializeField] private GameObject missionDojoScrollView;
	[SerializeField] private GameObject missionDojoContent;
	[SerializeField] private GameObject missionOtherScrollView;
	[SerializeField] private GameObject missionOtherContent;
	[SerializeField] private GameObject missionCompScrollView;
	[SerializeField] private GameObject missionCompContent;
	[SerializeField] private GameObject missionTabOtherHighlight;
	[SerializeField] private GameObject missionTabDojoHighlight;
	[SerializeField] private GameObject missionTabBattleHighlight;
	[SerializeField] private GameObject missionTabCompHighlight;

    [Header("UI Elements: The Dojo")]
	[SerializeField] private GameObject DojoPanel;
	[SerializeField] private GameObject DojoUIPanel;
	private Animator dup_anim;
	[SerializeField] private GameObject DojoMainMenuPanel;
	[SerializeField] private GameObject PurchasePanel;
	[SerializeField] private Text MenuText;

        [Header("  Dojo Profile")]
        [SerializeField] private GameObject DojoProfilePanel;
        [SerializeField] private GameObject LevelTab;
        [SerializeField] private GameObject RankingTab;
        [SerializeField] private GameObject BestsTab;
        [SerializeField] private GameObject CurrencyTab;
        [SerializeField] private GameObject WordsTab;
        [SerializeField] private GameObject DojoTab;

        [Header("  Dojo Word Lists")]
        [SerializeField] private GameObject DojoWordListsPanel;

        [Header("  Dojo Get Ninja Stars")]
        [SerializeField] private GameObject DojoGetNinjaStarsPanel;

            [Header("    Coin Text Labels")]
            [SerializeField] private Text DojoCoinsText;
            [SerializeField] private Text GameCoinsText;
            [SerializeField] private Text CoinsCollectedText;

            [Header("    XP Text Labels")]
            [SerializeField] private Text DojoXpText;
        
            [Header("    Ninja Stars Text Labels")]
            [SerializeField] private Text DojoStarsText;
            [SerializeField] private Text GameStarsText;

        [Header("  Dojo Characters and Accessories")]
        [SerializeField] private GameObject DojoCharacterPanel;
        [SerializeField] private GameObject ResetCharacterButton;

        [SerializeField] private Button DojoCharacterSelectButton;
        [SerializeField] private GameObject DojoCharacterSelectHighlight;

        [SerializeField] private Button DojoAccessorySelectButton;
        [SerializeField] private GameObject DojoAccessorySelectHighlight;

        [SerializeField] private GameObject DojoCharacterSelect;
        [SerializeField] private GameObject DojoAccessorySelect;

        [SerializeField] private CharacterMove characterMove;

        public Sprite LockedImage;

        public Sprite LockedMaleImage;

        public Sprite LockedFemaleImage;

        [Header("  Dojo Arenas")]
        [SerializeField] private GameObject DojoArenaPanel;

        public Sprite ArenaLockedImage;
        
        [Header("  Dojo Upgrades")]
        [SerializeField] private GameObject DojoUpgradesPanel;

        [Header("  Dojo Menu")]
        [SerializeField] private GameObject DojoMenuButton;
        [SerializeField] private GameObject DojoMainMenuButton;
        private Text DojoCoinsLabel;
    
    // Ninja Game Panel
    [Header("UI Elements: Ninja Game")]
	[SerializeField] private GameObject NinjaGamePanel;
    
    // game start buttons
	[SerializeField] private Button GiveUpButton;
	[SerializeField] private Button UseNinjaStarButton;
	[SerializeField] private Button SwitchNinjaButton;
	[SerializeField] private Button keyboardButton;
    
    // game end panel
	[SerializeField] private GameObject EndGamePanel;
    private GameOverPanel gameoverPanel;
	private Animator egp_anim;
    
    // select word list panel
	[SerializeField] private GameObject SelectWordListPanel;

    // game end text that changes based on win or loss
	[SerializeField] private GameObject WinTitle;
	[SerializeField] private GameObject LoseTitle;
	[SerializeField] private GameObject rewardsPanel;
    private RewardsPanel rewardsPanelScript;
    private bool rewards;

	[Header("UI Elements: Confirmation Panel")]
	[SerializeField] private GameObject confirmationPanel;
	private Animator cgup_anim;
	[SerializeField] private Text confirmationText;
	[SerializeField] private Button confirmButton;
	[SerializeField] private Button refuteButton;

	[Header("UI Elements: Credits")]
	[SerializeField] private GameObject CreditsPanel;

	[Header("UI Elements: Facebook Panel")]
	[SerializeField] private GameObject FacebookPanel;

	// debugging info
	[Header("Debug Elements")]
	[SerializeField] private GameObject DebugLevelButton;
	[SerializeField] private GameObject DebugCoinButton;
	[SerializeField] private GameObject DebugXpButton;
#endregion

	// dojo 
	[HideInInspector] public bool inDojo = false;
	/// <summary>
	/// These are true only while the turn button is held. The flags are set on pointer down and
	/// cleared on pointer up.
	/// </summary>
	[HideInInspector] public bool turnPlayerLeft= false;
	[HideInInspector] public bool turnPlayerRight = false;
	private bool moveContentLeft= false;
	private bool moveContentRight = false;
	private RectTransform charHolderRT;		// characters on scroll view
	private RectTransform accHolderRT;		// accessories on scroll view
	private RectTransform arenaHolderRT;	// arenas on scroll view

	// missions
	private RectTransform missionBattleHolderRT;
	private RectTransform missionDojoHolderRT;
	private RectTransform missionOtherHolderRT;
	private RectTransform missionCompHolderRT;

	private bool charContentSelected = false;
	private bool accContentSelected = false;
	private bool arenaContentSelected = false;
	private bool missionBattleContentSelected = false;
	private bool missionDojoContentSelected = false;
	private bool missionOtherContentSelected = false;
	private bool missionCompContentSelected = false;

    /// <summary>
    /// Filled only when the win tutorial opens. Index 0 holds the win text and index 1 holds the
    /// share text. The descriptions list is kept in the same order.
    /// </summary>
    List<string> WinShareListNames = new List<string>();    // two element list
    List<string> WinShareListDescriptions = new List<string>(); // two element list
    public List<Sprite> MissionImages = new List<Sprite>();
    public List<Sprite> WordListImages = new List<Sprite>();
    public List<Sprite> CharacterImages = new List<Sprite>();
    public List<Sprite> AccessoryImages = new List<Sprite>();
    public List<Sprite> ArenaImages = new List<Sprite>();
    public List<Sprite> UpgradeImages = new List<Sprite>();

    private bool roundGivenUp = false;


#region "Getters and Setters"
	// getters and setters
	#region Getters and Setters
	public CoinsManager CoinsManager {
		get { return coinsManager; }
	}

	public bool MoveContentLeft {
		get	{ return moveContentLeft; }
		set	{ moveContentLeft = value; }
	}

	public bool MoveContentRight {
		get	{ return moveContentRight; }
		set	{ moveContentRight = value; }
	}

	public bool CharContentSelected {
		get {return charContentSelected;}
	}

	public bool AccContentSelected {
		get {return accContentSelected;}
	}

	public bool ArenaContentSelected {
		get	{ return arenaContentSelected; }
		set	{ arenaContentSelected = value; }
	}
	public bool MissionBattleContentSelected {
		get {return missionBattleContentSelected;}
	}

	public bool MissionDojoContentSelected {
		get {return missionDojoContentSelected;}
	}

	public bool MissionOtherContentSelected {
		get {return missionOtherContentSelected;}
	}
	public bool MissionCompContentSelected {
		get {return missionCompContentSelected;}
	}

	public bool RoundGivenUp {
		get	{ return roundGivenUp; }
		set	{ roundGivenUp = value; }
	}
	#endregion
#endregion

#region "Initializers"
	void Awake() {
		// The most recently woken instance becomes the shared one; other scripts reach this
		// controller through it, so only one should exist in a scene.
		instance = this;

		// load all the available word lists at runtime
		wordListsManager.LoadAllWordLists();

        // load all the available arena lists at runtime
        arenaSettingManager.LoadAllArenaLists();

		// load all the available character lists at runtime
		characterManager.LoadAllCharacterLists();

		// load all the available accessory lists at runtime
		characterManager.LoadAllAccessoryLists();

        // load all the available upgrade lists at runtime
        upgradesManager.LoadAllUpgradeLists();

        // load all the available ninja star lists at runtime
        ninjaStarManager.LoadAllNinjaStarLists();

	}

	void Start () {
		DebugLevelButton.SetActive(false);			// debug level button turned off.
		DebugCoinButton.SetActive(false);			// debug coin button turned off.
		DebugXpButton.SetActive(false);				// debug xp button turned off.

        nextButton = TutorialNextButton.GetComponent<Button>();
        tutorialDescription_i = 0;
        tsp_anim = TutorialSidePanel.GetComponent<Animator>();
		egp_anim = EndGamePanel.GetComponent<Animator>();
        animCamera = mainCamera.GetComponent<Animator>();
        dup_anim = DojoUIPanel.GetComponent<Animator>();
		cgup_anim = confirmationPanel.GetComponent<Animator>();
		mp_anim = MissionsPanel.GetComponent<Animator>();
        gameoverPanel = EndGamePanel.GetComponent<GameOverPanel>();


        // UI-dependent variables/sets
        MainMenuPanel.SetActive(true);              // Main Menu panel is on a active on awake
		DojoPanel.SetActive (false);                // Dojo panel is off on awake
		MissionsPanel.SetActive (true);             // Missions panel is on on awake
		missionSelectionPanel.SetActive (false);    // missions selection panel is off on awake
		CreditsPanel.SetActive(false);              // Credits panel is off on awake
		NinjaGamePanel.SetActive(false);			// NinjaGamePanel panel is off on awake
        FacebookPanel.SetActive(false);             // Facebook panel is off on awake
        DojoMenuButton.SetActive(false);            // go back to dojo menu button is off on awake
        DojoMainMenuButton.SetActive(false);        // go back to main menu button is off on awake
		rewardsPanel.SetActive(false);           	// rewards panel is off on awake
        rewardsPanelScript = rewardsPanel.GetComponent<RewardsPanel>();

		// scrollview content holders
		charHolderRT = characterManager.characterListContent.GetComponent<RectTransform>();
		accHolderRT = characterManager.accessoryListContent.GetComponent<RectTransform>();
		arenaHolderRT = arenaSettingManager.arenaListsContent.GetComponent<RectTransform>();
		missionBattleHolderRT = missionBattleContent.GetComponent<RectTransform>();
		missionDojoHolderRT = missionDojoContent.GetComponent<RectTransform>();
		missionOtherHolderRT = missionOtherContent.GetComponent<RectTransform>();
		missionCompHolderRT = missionCompContent.GetComponent<RectTransform>();
        ninjasLogo.PlayLogoAnim();

		// at runtime, output to console the current amount of coins
		Debug.Log("Player coins are: " + coinsManager.PlayerCoins + " and Player xp is: " + xpManager.PlayerXPs);
	}
#endregion

#region "Event Listeners"

    /* Main Menu Event Listeners */
    // on fight button pressed
    public void fightButtonPressed() {
        Debug.Log("NinjasUI:: Fight Button Pressed! ...");
		StartGame();
    }
    
    // on play intro button click...
    public void showIntroTutorial() {
        // Only the intro flag is set, and the cycle index is not reset here. The intro starts
        // correctly only when the tutorial panel was last closed through the close button.
        introPanel = true;
        tsp_anim.SetTrigger("SlideIn");     // play the slide in animation for the tutorial panel
        OpenPanelSoundButton();     // play sound at the opening of the panel
        EnableNextBtn();
		TutorialDescriptionText.text = dialogueUI.introDescriptions[0]; // first sentence as text
		TitleText.text = dialogueUI.introNames[0]; //  first title as text
        Debug.Log("NinjasUI :: Intro Text Panel is active. Showing tutorial text."); // logs to console
    }

    /* Ninja Game Panel Event Listeners */
    // is the Ninja Panel active?
    public bool NinjaPanelActive() {
        return NinjaGamePanel.activeInHierarchy;
    }

    // on word list selected button click...
    public void gameWordListSelectedButtonPressed() {
        Debug.Log("NinjasUI:: Word List Selected!");
        GenericSoundButton();
        
        // if an in-app purchase is not available, start the game
        if(SelneTraManager.instance == null) {
            StartGame();
        } else { // an in-app purchase is available, check word list availabilty
            bool acquired = SelneTraManager.instance.CanPlayGame();
            if(acquired) { // word list is availabe, start the game
                StartGame();
            } else { // word list is not available
            }
        }
  	}
    
    // common function that starts the game
    public void StartGame() {
        // StartGame is called twice per round. The first call shows the word list panel, and the
        // second call, made once that panel is up, starts play. This branch is tested first
        // because the game panel is also active while the word list panel shows.
        if(SelectWordListPanel.activeInHierarchy) {	// game initializations with the word list panel active
            musicManager.UpdateMusic(musicManager.GameMusicLoop);	// update the music state to player
            SelectWordListPanel.SetActive(false);		// turn of the word list select panel
            gameLoop.changeGameState(GameLoop.eGameState.GameLoop);	// loads in words
            GiveUpButton.interactable = true;			// turn on buttons
            UseNinjaStarButton.interactable = true;
            SwitchNinjaButton.interactable = true;
            keyboardButton.interactable = true;
        } else if(MainMenuPanel.activeInHierarchy || NinjaGamePanel.activeInHierarchy) {	// game initializations with the end game panel active
			// A missing key reads as 0, meaning the game has never been played. The key is set to
			// 1 before the intro is shown, so the intro appears only once per install.
			int playedNum = PlayerPrefs.GetInt( playedKey, 0);
			if(playedNum == 0) {
				PlayerPrefs.SetInt(playedKey, 1);
				showIntroTutorial();
			}

            // load the purchased word lists from shared prefs
            Debug.Log("NinjasUI:: Loading purchased word lists! ..."); // log to console
            wordListsManager.LoadPurchasedWordLists();

        	// The main menu is tested before the game panel because the outer condition accepts
        	// either. Coming from the main menu means this is the first round; otherwise the end
        	// screen is being left for another round.
        	if(MainMenuPanel.activeInHierarchy) {
                Debug.Log("NinjasUI:: Playing Round from main menu");
				NinjaGamePanel.SetActive(true);
				MainMenuPanel.SetActive(false);
				MissionsPanel.SetActive(false);
				
				// Game buttons stay off until the word list is chosen and the second StartGame
				// call turns them back on.
				GiveUpButton.interactable = false;			// turn off buttons
				UseNinjaStarButton.interactable = false;
				SwitchNinjaButton.interactable = false;
				keyboardButton.interactable = false;
                
				animCamera.SetTrigger("MainGameIn");		// play animation to pop in the main camera

                OpenPanelSoundButton();
            }
			else if(NinjaGamePanel.activeInHierarchy) {
				Debug.Log("NinjasUI:: Next Round from end screen");
				egp_anim.SetTrigger("SlideOut");			// play animation to close the end screen
				animCamera.SetTrigger("EndGameToGame");		// play animation to switch back to game

                ClosePanelSoundButton();
            }
         
            // update texts
			UpdateCoinText();
			UpdateStarsText();

			// Showing this panel is what makes the next StartGame call take the first branch and
			// start the round.
			SelectWordListPanel.SetActive(true);		// turn on the word list select panel
		}
	}




    /* Dojo Panel Listeners */
    // switching between dojo menu and main menu
	public void DojoMenuButtonSwitch() {
        // turn off the main menu button and turn on the dojo menu button
		DojoMainMenuButton.SetActive(false);
		DojoMenuButton.SetActive(true);
	}

    // switching between main menu and dojo menu
	public void DojoMainMenuButtonSwitch() {
        // turn off the dojo menu button and turn on the main menu button
		DojoMainMenuButton.SetActive(true);
		DojoMenuButton.SetActive(false);
	}
	
	// on dojo button pressed
	public void dojoButtonPressed () {
		Debug.Log("NinjasUI:: The Dojo Button Button Pressed!");
        
        MainMenuPanel.SetActive(false);         // turn off the main menu panel
		DojoPanel.SetActive(true);              // turn on the dojo panel
        DojoMainMenuPanel.SetActive(true);      // turn on the dojo main menu panel
		DojoProfilePanel.SetActive(false);      // turn off the dojo profile panel
        DojoWordListsPanel.SetActive(false);    // turn off the word lists panel
        DojoGetNinjaStarsPanel.SetActive(false);      // turn off the get ninja stars panel
        DojoCharacterPanel.SetActive(false);    // turn off the dojo character panel
        DojoArenaPanel.SetActive(false);        // turn off the dojo arena panel
        DojoUpgradesPanel.SetActive(false);     // turn off the upgrades panel
		MissionsPanel.SetActive (false);        // turn off the missions panel

		dup_anim.SetTrigger("SlideIn");         // play the slide in animation for the dojo panel

        animCamera.SetTrigger("InDojo");        // play the animation to change the camera

        OpenPanelSoundButton();         // play sound at the opening of the panel

		DojoMainMenuButton.SetActive(true);     // turn on the main menu button
		DojoMenuButton.SetActive(false);        // turn off the dojo menu button

        RestoreButtonEnable(true);              // restore button enable/disable

        UpdateCoinText();                           // update the coin text
		UpdateXpText();                             // update the xp text
		UpdateStarsText ();                         // update the ninja stars text

		inDojo = true;                              // in Dojo bool set to true
		characterMove.UpdatePositionDojo();         // character move in dojo method call
	}


	// on leaderboard button pressed
	public void leaderboardButtonPressed() {
		// The navigation mission is credited only the first time. After that, the flag stays 1 and
		// no save happens.
		if (missionsManager.LeaderboardNav == 0) {
			Debug.Log("NinjasUI:: Leaderboard achievement updated!");
			missionsManager.LeaderboardNav = 1;
			missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Navigation);
			saveGameManager.SaveGameState();
		}
		Debug.Log ("NinjasUI:: Leaderboard Button Pressed!");
	}

	// on Credits button click
	public void creditsButtonPressed() {
        Debug.Log ("NinjasUI:: Credits Button Pressed!");
		
		// As with the leaderboard, credits count toward the navigation mission only once, and the
		// state is saved right away.
		if (missionsManager.CreditsNav == 0) {
			Debug.Log("NinjasUI:: Credits achievement updated!");
			missionsManager.CreditsNav = 1;
			missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Navigation);
			saveGameManager.SaveGameState();
		}
		
		MainMenuPanel.SetActive(false);     // turn off main menu panel
		CreditsPanel.SetActive(true);       // turn on credits panel
        MissionsPanel.SetActive (false);    // turn off the missions panel
	}

	// dis/enable main menu buttons
	private void MenuButtonsState(bool interactable) {
		fightButton.interactable = interactable;
		dojoButton.interactable = interactable;
		leaderboardButton.interactable = interactable;
		creditsButton.interactable = interactable;
		audioButton.interactable = interactable;
		musicButton.interactable = interactable;
		achievementButton.interactable = interactable;
		tutorialButton.interactable = interactable;
        languageButton.interactable = interactable;
	}

    // on missions panel button click
	public void missionsButtonPressed(){
		Debug.Log("NinjasUI:: missions menu button pressed!");
		// isopen tracks the missions panel, and each press toggles it. While the panel is open,
		// the main menu buttons are disabled so they cannot be pressed behind it.
		if (isopen) {
			isopen = false;
			mp_anim.SetTrigger ("SlideOut");
			missionsCloseIcon.SetActive (false);
            ClosePanelSoundButton();
            MenuButtonsState(true);
			// Mission entries are cleared on close and loaded again on open, and the battle tab is
			// always the one shown first.
			missionsManager.ClearAllMissions();
			missionBattleContentSelected = false;
			missionDojoContentSelected = false;
			missionOtherContentSelected = false;
			missionCompContentSelected = false;
		} else {
			isopen = true;
			mp_anim.SetTrigger("SlideIn");
			missionsCloseIcon.SetActive(true);
            OpenPanelSoundButton();
            MenuButtonsState(false);
			missionBattleScrollView.SetActive (true);
			missionDojoScrollView.SetActive (false);
			missionOtherScrollView.SetActive (false);
			missionCompScrollView.SetActive (false);
			missionTabBattleHighlight.SetActive(true);
			missionTabOtherHighlight.SetActive(false);
			missionTabDojoHighlight.SetActive(false);
			missionTabCompHighlight.SetActive(false);
			missionsManager.LoadAllMissions();
			missionBattleContentSelected = true;
			missionDojoContentSelected = false;
			missionOtherContentSelected = false;
			missionCompContentSelected = false;
		}
	}

	// mission select button
	public void missionListButton() {
		Debug.Log("NinjasUI:: mission list button pressed!");
		if (missionSelectionPanel.activeInHierarchy) {
			missionSelectionPanel.SetActive(false);
		} else {
			missionSelectionPanel.SetActive(true);
		}
	}

	// battle scrollview button
	public void ShowScrollViewBattleButton() {
		Debug.Log("NinjasUI:: missions scrollview battle button pressed!");
		
		missionBattleScrollView.SetActive (true);
		missionDojoScrollView.SetActive (false);
		missionOtherScrollView.SetActive (false);
		missionCompScrollView.SetActive (false);
		missionTabBattleHighlight.SetActive(true);
		missionTabOtherHighlight.SetActive(false);
		missionTabDojoHighlight.SetActive(false);
		missionTabCompHighlight.SetActive(false);

        missionSelectionPanel.SetActive(false);

		missionBattleContentSelected = true;
		missionDojoContentSelected = false;
		missionOtherContentSelected = false;
		missionCompContentSelected = false;
	}
	
	// other scrollview button
	public void ShowScrollViewOtherButton() {
		Debug.Log("NinjasUI:: missions scrollview other button pressed!");
		
		missionBattleScrollView.SetActive (false);
		missionDojoScrollView.SetActive (false);
		missionOtherScrollView.SetActive (true);
		missionCompScrollView.SetActive (false);
		missionTabBattleHighlight.SetActive(false);
		missionTabOtherHighlight.SetActive(true);
		missionTabDojoHighlight.SetActive(false);
		missionTabCompHighlight.SetActive(false);
		
		missionBattleContentSelected = false;
		missionDojoContentSelected = false;
		missionOtherContentSelected = true;
		missionCompContentSelected = false;
		missionSelectionPanel.SetActive (false);
	}
	
	// dojo scrollview button
	public void ShowScrollViewDojoButton() {
		Debug.Log("NinjasUI:: missions scrollview dojo button pressed!");
		
		missionBattleScrollView.SetActive (false);
		missionDojoScrollView.SetActive (true);
		missionOtherScrollView.SetActive (false);
		missionCompScrollView.SetActive (false);
		missionTabBattleHighlight.SetActive(false);
		missionTabOtherHighlight.SetActive(false);
		missionTabDojoHighlight.SetActive(true);
		missionTabCompHighlight.SetActive(false);
		
		missionBattleContentSelected = false;
		missionDojoContentSelected = true;
		missionOtherContentSelected = false;
		missionCompContentSelected = false;
		missionSelectionPanel.SetActive (false);
	}
	
	// completed scrollview button
	public void ShowScrollViewCompletedButton() {
		Debug.Log("NinjasUI:: missions scrollview completed button pressed!");
		
		missionBattleScrollView.SetActive (false);
		missionDojoScrollView.SetActive (false);
		missionOtherScrollView.SetActive (false);
		missionCompScrollView.SetActive (true);
		missionTabBattleHighlight.SetActive(false);
		missionTabOtherHighlight.SetActive(false);
		missionTabDojoHighlight.SetActive(false);
		missionTabCompHighlight.SetActive(true);
		
		missionBattleContentSelected = false;
		missionDojoContentSelected = false;
		missionOtherContentSelected = false;
		missionCompContentSelected = true;
		missionSelectionPanel.SetActive (false);
	}

	// tutorial Item button with search by drop down end enum
    public void tutorialDojoItemButtonPressed(NinjasUI.DojoItemType dojoItemType, String name) {
        Debug.Log("NinjasUI:: WordList Tutorial Button Pressed!");
        tsp_anim.SetTrigger("SlideIn");         // play the slide in animation for the tutorial panel
        OpenPanelSoundButton();         // play sound at the opening of the panel

        DisableNextBtn();

		// Each name is matched against a names list, and the description is taken from the same
		// index, so each names list and its descriptions list must stay aligned. If no name
		// matches, the panel keeps whatever text it showed before.
		if(dojoItemType == DojoItemType.WordList) {
			// string available is based on enum value, matching the name in the dialogueUI lists
			for(int i=0; i < dialogueUI.WordListNames.Count; i++) {
				if(dialogueUI.WordListNames[i] == name) {
					TutorialDescriptionText.text = dialogueUI.WordListDescriptions[i];
					TitleText.text = dialogueUI.WordListNames[i];
				    Debug.Log("NinjasUI :: Dojo tutorial item of name " + dialogueUI.WordListNames[i] + " is being displayed.");
					break;
				}
			}
		}
		else if(dojoItemType == DojoItemType.Character)	{
			// string available is based on enum value, matching the name in the dialogueUI lists
			for(int i=0; i < dialogueUI.CharacterNames.Count; i++) {
				if(dialogueUI.CharacterNames[i] == name) {
					TutorialDescriptionText.text = dialogueUI.CharacterDescriptions[i];
					TitleText.text = dialogueUI.CharacterNames[i];
				    Debug.Log("NinjasUI :: Dojo tutorial item of name " + dialogueUI.CharacterNames[i] + " is being displayed.");
					break;
				}
			}
		}
		else if(dojoItemType == DojoItemType.Accessory)	{
			// string available is based on enum value, matching the name in the dialogueUI lists
			for(int i=0; i < dialogueUI.AccessoryNames.Count; i++) {
				if(dialogueUI.AccessoryNames[i] == name) {
					TutorialDescriptionText.text = dialogueUI.AccessoryDescriptions[i];
					TitleText.text = dialogueUI.AccessoryNames[i];
				    Debug.Log("NinjasUI :: Dojo tutorial item of name " + dialogueUI.AccessoryNames[i] + " is being displayed.");
					break;
				}
			}
		}
		else if(dojoItemType == DojoItemType.Arena)	{
			// string available is based on enum value, matching the name in the dialogueUI lists
			for(int i=0; i < dialogueUI.ArenaNames.Count; i++) {
				if(dialogueUI.ArenaNames[i] == name) {
					TutorialDescriptionText.text = dialogueUI.ArenaDescriptions[i];
					TitleText.text = dialogueUI.ArenaNames[i];
				    Debug.Log("NinjasUI :: Dojo tutorial item of name " + dialogueUI.ArenaNames[i] + " is being displayed.");
					break;
				}
			}
		}
		else if(dojoItemType == DojoItemType.Upgrade) {
			// string available is based on enum value, matching the name in the dialogueUI lists
			for(int i=0; i < dialogueUI.UpgradesNames.Count; i++) {
				if(dialogueUI.UpgradesNames[i] == name) {
					TutorialDescriptionText.text = dialogueUI.UpgradesDescriptions[i];
					TitleText.text = dialogueUI.UpgradesNames[i];
				    Debug.Log("NinjasUI :: Dojo tutorial item of name " + dialogueUI.UpgradesNames[i] + " is being displayed.");
					break;
				}
			}
		}
		else if(dojoItemType == DojoItemType.NinjaStar) {
			// string available is based on enum value, matching the name in the dialogueUI lists
			for(int i=0; i < dialogueUI.NinjaStarPackNames.Count; i++) {
				if(dialogueUI.NinjaStarPackNames[i] == name) {
					TutorialDescriptionText.text = dialogueUI.NinjaStarPackDescriptions[i];
					TitleText.text = dialogueUI.NinjaStarPackNames[i];
				    Debug.Log("NinjasUI :: Dojo tutorial item of name " + dialogueUI.NinjaStarPackNames[i] + " is being displayed.");
					break;
				}
			}
		} 
		else if(dojoItemType == DojoItemType.Coin) {
			// string available is based on enum value, matching the name in the dialogueUI lists
			for(int i=0; i < dialogueUI.CoinPackNames.Count; i++) {
				if(dialogueUI.CoinPackNames[i] == name) {
					TutorialDescriptionText.text = dialogueUI.CoinPackDescriptions[i];
					TitleText.text = dialogueUI.CoinPackNames[i];
				    Debug.Log("NinjasUI :: Dojo tutorial item of name " + dialogueUI.CoinPackNames[i] + " is being displayed.");
					break;
				}
			}			
		} 
	}

    // enable the next btn for tutorial
    // call when the dialogue tutorial is set for manual cycling through text
    void EnableNextBtn() {
        TutorialNextButton.SetActive(true);
        nextButton.enabled = true;
    }

    // disable the next btn for tutorial
    // call when the dialogue tutorial is set for manual cycling prohibited
    void DisableNextBtn() {
        nextButton.enabled = false;
        TutorialNextButton.SetActive(false);
    }

	// on tutorial Button pressed
	public void tutorialButtonPressed() {
		Debug.Log("NinjasUI:: Tutorial Button Pressed!");
		tsp_anim.SetTrigger("SlideIn");         // play the slide in animation for the tutorial panel
        OpenPanelSoundButton();         // play sound at the opening of the panel
        
        // if the select panel is activated...
        if(SelectWordListPanel.activeInHierarchy) { // wordlist panel active
            // the next tutorial button will navigate through the select word list strings
            EnableNextBtn();
            selectPanel = true;
			TutorialDescriptionText.text = dialogueUI.selectWordListDescriptions[0];
			TitleText.text = dialogueUI.selectWordListNames[0];
            Debug.Log("NinjasUI :: Select Word List Panel is active, select word list names and descriptions are active");
        }

        // if the profile is active...
        else if(DojoProfilePanel.activeInHierarchy) { // profile panel active
            // the next tutorial button will navigate through the profile strings
            EnableNextBtn();
            profilePanel = true;
            
            // level tab tutorial, check to see if the level tab is active
            if(LevelTab.activeInHierarchy) {
				TutorialDescriptionText.text = dialogueUI.profileDescriptions[0];
				TitleText.text = dialogueUI.profileNames[0];
                Debug.Log("NinjasUI :: Dojo Profile Level Panel is active, profile names and descriptions are active");
            }
            else if(RankingTab.activeInHierarchy) {
				TutorialDescriptionText.text = dialogueUI.profileDescriptions[1];
				TitleText.text = dialogueUI.profileNames[1];
                Debug.Log("NinjasUI :: Dojo Profile Ranking Panel is active, profile names and descriptions are active");
            }
            else if(BestsTab.activeInHierarchy) {
				TutorialDescriptionText.text = dialogueUI.profileDescriptions[2];
				TitleText.text = dialogueUI.profileNames[2];
                Debug.Log("NinjasUI :: Dojo Profile Bests Panel is active, profile names and descriptions are active");
            }
            else if(CurrencyTab.activeInHierarchy) {
				TutorialDescriptionText.text = dialogueUI.profileDescriptions[3];
				TitleText.text = dialogueUI.profileNames[3];
                Debug.Log("NinjasUI :: Dojo Profile Currency Panel is active, profile names and descriptions are active");
            }
            else if(WordsTab.activeInHierarchy) {
				TutorialDescriptionText.text = dialogueUI.profileDescriptions[4];
				TitleText.text = dialogueUI.profileNames[4];
                Debug.Log("NinjasUI :: Dojo Profile Words Panel is active, profile names and descriptions are active");
            }
            else if(DojoTab.activeInHierarchy) {
				TutorialDescriptionText.text = dialogueUI.profileDescriptions[5];
				TitleText.text = dialogueUI.profileNames[5];
                Debug.Log("NinjasUI :: Dojo Profile Words Panel is active, profile names and descriptions are active");
            }
            else {
				TutorialDescriptionText.text = dialogueUI.profileDescriptions[0];
				TitleText.text = dialogueUI.profileNames[0];
                Debug.Log("NinjasUI :: Dojo Profile Panel is active, profile names and descriptions are active");
            }
            // Next goes on from the entry shown.
            tutorialDescription_i = dialogueUI.profileNames.IndexOf(TitleText.text);
        }

        // if the dojo upgrades are active...
        else if(DojoUpgradesPanel.activeInHierarchy) { // dojo upgrades panel active
            DisableNextBtn();
			TutorialDescriptionText.text = dialogueUI.tutorialDescriptions[11];
			TitleText.text = dialogueUI.tutorialNames[11];
			Debug.Log("NinjasUI :: Dojo Upgrades Panel is active. Showing tutorial text.");
        }

        // if the getting ninja stars panel is active...
        else if(DojoGetNinjaStarsPanel.activeInHierarchy) { // get ninja stars panel active
            DisableNextBtn();
			TutorialDescriptionText.text = dialogueUI.tutorialDescriptions[6];
			TitleText.text = dialogueUI.tutorialNames[6];
			Debug.Log("NinjasUI :: Dojo Ninja Star Panel is active. Showing tutorial text.");
        }

        // if the win panel is active...
        else if(WinTitle.activeInHierarchy && NinjaGamePanel.activeInHierarchy) { // win panel active with game end panel active
            // the next tutorial button will navigate through the win and share strings
            EnableNextBtn();
            winPanel = true;
            Debug.Log("NinjasUI :: Win Panel is active, win/share names and descriptions are active");
            WinShareListNames.Clear();
            WinShareListDescriptions.Clear();


            // Random.Range with integers excludes the upper bound, so the index is 0 to Count - 1.
            // The same index reads winNames, so winNames must be at least as long as
            // winDescriptions, and both must be non-empty.
            int winPanelIndex = UnityEngine.Random.Range(0, dialogueUI.winDescriptions.Count);
            WinShareListNames.Add(dialogueUI.winNames[winPanelIndex]); 
            WinShareListDescriptions.Add(dialogueUI.winDescriptions[winPanelIndex]);

            // The share entry is added second, so the list always holds the win text at index 0
            // and the share text at index 1 for the Next button to cycle through.
            int sharePanelIndex = UnityEngine.Random.Range(0, dialogueUI.shareNames.Count);
            WinShareListNames.Add(dialogueUI.shareNames[sharePanelIndex]);
            WinShareListDescriptions.Add(dialogueUI.shareDescriptions[sharePanelIndex]);

			TutorialDescriptionText.text = WinShareListDescriptions[0];
			TitleText.text = WinShareListNames[0];
        }

        // if the lose panel is active...
        else if(LoseTitle.activeInHierarchy && NinjaGamePanel.activeInHierarchy) { // lose panel active with game end panel active
            DisableNextBtn();            
            losePanel = true;
            Debug.Log("NinjasUI :: Lose Panel is active, lose names and descriptions are active");

            // loseDescriptions is read with an index drawn from loseNames, so the two lists must
            // have the same length.
            int loseIndex = UnityEngine.Random.Range(0,dialogueUI.loseNames.Count);

			TutorialDescriptionText.text = dialogueUI.loseDescriptions[loseIndex];
			TitleText.text = dialogueUI.loseNames[loseIndex];


        }

        // if the tutorial is active
        else { // tutorial panel active
            // the next tutorial button will navigate through the tutorial strings
            EnableNextBtn();
            Debug.Log("NinjasUI :: Tutorial Panel is active, tutorial names and descriptions are active");

			TutorialDescriptionText.text = dialogueUI.tutorialDescriptions[0];
			TitleText.text = dialogueUI.tutorialNames[0];
        }
	}
    
    // tutorial button functions
    // next button pressed on tutorial panel
    public void tutorialNextButtonPressed() {
        Debug.Log("NinjasUI:: Tutorial Next Button Pressed!");
        // The flags are tested in this order, so if more than one is set, the earlier one wins.
        // losePanel is not tested, and the lose tutorial hides the Next button.
        if (selectPanel) {
            CycleThroughText(dialogueUI.selectWordListDescriptions, dialogueUI.selectWordListNames);
        }

        else if(profilePanel) {
        CycleThroughText(dialogueUI.profileDescriptions, dialogueUI.profileNames);
        }

        else if(introPanel) {
            CycleThroughText(dialogueUI.introDescriptions, dialogueUI.introNames);
        }

        else if(winPanel) {
            CycleThroughText(WinShareListDescriptions, WinShareListNames);
        }
        else {
			CycleThroughText(dialogueUI.tutorialDescriptions, dialogueUI.tutorialNames);            
        }
    }

    // method that cycles through text
    void CycleThroughText(List<string> DescriptionList, List<string> NameList) {
        // The index wraps to the first entry after the last one. With three names the sequence is
        // 0, 1, 2, 0, and so on. The length comes from NameList, so DescriptionList must hold at
        // least as many entries.
        int cycleNumber = NameList.Count - 1;
        // The same index is shared by every tutorial text set, so it must be reset to 0 whenever
        // the panel closes, or the next set would start partway through.
        if (tutorialDescription_i == cycleNumber) {  // if the tutorial text is on the last panel, loop it back to the first panel
            tutorialDescription_i = 0;
            TutorialDescriptionText.text = DescriptionList[tutorialDescription_i];
            TitleText.text = NameList[tutorialDescription_i];
        }
        else { // else go to the next tutorial panel
            tutorialDescription_i++;
            TutorialDescriptionText.text = DescriptionList[tutorialDescription_i];
            TitleText.text = NameList[tutorialDescription_i];
         }
    }
    
    // close button pressed on tutorial panel
    public void tutorialCloseButtonPressed() {
        Debug.Log("NinjasUI:: Tutorial Close Button Pressed!");
        tsp_anim.SetTrigger("SlideOut");
        ClosePanelSoundButton();

        selectPanel = false;
        profilePanel = false;
        winPanel = false;
        losePanel = false;
        introPanel = false;
        // Reset here so the next tutorial that opens starts cycling from its first entry.
        tutorialDescription_i = 0;
    }

	// on give up button pressed
	public void giveUpButtonPressed() {
		Debug.Log("NinjasUI:: Give up Button Pressed!");
        
        // The keyboard is disabled while the confirmation shows. Both the confirm and cancel paths
        // enable it again.
        onScreenKeyboard.DisableKeyboard();
        
        // turn off all game buttons
        GiveUpButton.interactable = false;
		UseNinjaStarButton.interactable = false;
		SwitchNinjaButton.interactable = false;
        keyboardButton.interactable = false;

        // Only French gets its own confirmation text. Every other language falls back to English.
        if(selectedLanguage.GameLanguage == SelectedLanguage.Language.French) {
			confirmationText.text = "Êtes-vous sûr de vouloir quitter?";
        }
        else {
            confirmationText.text = "Are you sure you want to quit?";
        }
        
        cgup_anim.SetTrigger ("SlideIn");
        OpenPanelSoundButton();
		
		// turn on buttons
		confirmButton.interactable = true;
		refuteButton.interactable = true;
	}

	// on confirm give up button pressed
	public void confirmGiveUpButtonPressed() {
		// The game is resumed before the state changes to a lose, so the lose state is entered
		// from a running game rather than a paused one.
		gameLoop.ContinueGame();
        
        onScreenKeyboard.EnableKeyboard();
		
        // turn off both buttons and turn on the game buttons
		confirmButton.interactable = false;
		refuteButton.interactable = false;
		GiveUpButton.interactable = true;
		UseNinjaStarButton.interactable = true;
		SwitchNinjaButton.interactable = true;
        keyboardButton.interactable = true;
		cgup_anim.SetTrigger ("SlideOut");
        ClosePanelSoundButton();
        // Set before the state change, so it already reads true when the lose state is entered.
        RoundGivenUp = true;
		gameLoop.changeGameState(GameLoop.eGameState.GameOverLose);
	}

	// on refute give up button pressed
	public void refuteGiveUpButtonPressed() {
		cgup_anim.SetTrigger("SlideOut");
        ClosePanelSoundButton();
        
        onScreenKeyboard.EnableKeyboard();
		
        // turn off both buttons and turn on the game buttons
		confirmButton.interactable = false;
		refuteButton.interactable = false;
		GiveUpButton.interactable = true;
		UseNinjaStarButton.interactable = true;
		SwitchNinjaButton.interactable = true;
        keyboardButton.interactable = true;
		gameLoop.ContinueGame();
	}

	// on use ninja star button pressed
	public void useNinjaStarButtonPressed() {
		Debug.Log("NinjasUI:: Use Ninja Star Button Pressed!");
        
        // if the player's ninja star total is greater than or equal to 1 and the ninja can be trapped...
        if(ninjaStarManager.PlayerNinjaStars >= 1 && gameLoop.NinjaCanBeTrapped()) {
            
            ninjaStarManager.UseNinjaStar(); // subtract one ninja star
            gameLoop.TrapNinja();            // trap the ninja
            UpdateStarsText();               // update the stars text
        }
        else if(ninjaStarManager.PlayerNinjaStars < 1) { // if the player's ninja star total is less than one...
            Debug.Log("NinjasUI:: Insufficient Ninja Stars to trap a ninja!");
        }
        else { // if the player has the available ninja stars but the ninja does not wish to be trapped...
			Debug.Log("NinjasUI:: No ninja is available to be trapped!");
        }
	}

    // continue the game on 'GameLoop' game state
    public void UpdateGameContinue() {
        // Resume and pause act only during active play. In menus or on the end screen these calls
        // are ignored.
        if(gameLoop.getCurrGameState == GameLoop.eGameState.GameLoop) {
            gameLoop.ContinueGame();
        }
    }

    // pause the game on 'GameLoop' game state
    public void UpdateGamePaused() {
        if(gameLoop.getCurrGameState == GameLoop.eGameState.GameLoop) {
            gameLoop.PauseGame();
        }
    }

	// update the end screen on 'EndGameScreen'
	public void EndScreen() {
		EndGameScreen();
	}

    // open the coin reward screen
	public void OpenRewardsScreen(float accuracy, int ninjasDefeat) {

        // play rewards or achievement sound
		GameAudioItem.PlayMusicClip(audioManager.achievementSoundClip);

        // calculate the coin, star, and xp gain
		int coinGain = levelManager.DetermineCoinReward(accuracy);
		int xpGain = levelManager.DetermineXpReward(accuracy);
		int nsGain = levelManager.DetermineStarsReward(ninjasDefeat);

        rewardsPanelScript.UpdateRewardsText(coinGain, nsGain, xpGain);

        // once calculated, increment the amt gained for each
        coinsManager.AddPlayerCoins(coinGain);
        xpManager.AddPickupXp(xpGain);
        ninjaStarManager.AddNinjaStars(nsGain);

        // initiate the rewards panel
		rewardsPanel.SetActive(true);
	}

	public void RewardstoEndGameScreen() {
		rewardsPanel.SetActive(false);
		EndScreen();
	}

    public void CloseRewardScreen() {
        rewardsPanel.SetActive(false);
    }

    // update the end screen on 'EndGameScreen'
    // win/lose the game and show data state
	public void EndGameScreen() {
		// The camera and panel animations start before the result is known, so the win and lose
		// titles are set while the panel slides in.
		animCamera.SetTrigger("EndGameIn");
		egp_anim.SetTrigger("SlideIn");

        OpenPanelSoundButton();
        
        // if the game state is 'GameOverLose'...
        if(gameLoop.getCurrGameState == GameLoop.eGameState.GameOverLose) {
            // turn off the win message and turn on the lose message
			WinTitle.SetActive(false);
			LoseTitle.SetActive(true);

            // play defeat sound
			GameAudioItem.PlayMusicClip(audioManager.defeatSoundClip);
        }
        else if (gameLoop.getCurrGameState == GameLoop.eGameState.GameOverWin) { // if the game state is 'GameOverWin'...
            // turn on the win message and turn off the lose message
			WinTitle.SetActive(true);
			LoseTitle.SetActive(false);
            
            // play victory sound
			GameAudioItem.PlayMusicClip(audioManager.victorySoundClip);
        }
	}

	// on main menu buttons pressed
	public void MainMenuButtonPressed() {
		Debug.Log ("NinjasUI:: Main Menu Button Pressed!");
		// The game state is switched before any panel changes, so the loop leaves play whichever
		// screen the player is on.
		gameLoop.changeGameState(GameLoop.eGameState.MainMenu);

        // if the word list select panel is active...
        if(NinjaGamePanel.activeInHierarchy && SelectWordListPanel.activeInHierarchy) {

            Debug.Log("NinjasUI:: Going from word select to main menu");
            NinjaGamePanel.SetActive(false);
            
            animCamera.SetTrigger("MainGameOutToMenu");     // play the animation camera to pop back to main menu
            ClosePanelSoundButton();

            musicManager.UpdateMusic(musicManager.MainMusicLoop);
        }
        else if(NinjaGamePanel.activeInHierarchy) {
            Debug.Log("NinjasUI:: Going from end game panel to main menu");
            NinjaGamePanel.SetActive(false);
            egp_anim.SetTrigger("SlideOut");                // play the animation to close the end screen
            animCamera.SetTrigger("EndGametoMenu");
            musicManager.UpdateMusic(musicManager.MainMusicLoop);
            if (!rateUsPanel.CheckIfRated() && !rateUsPanel.AskedThisSession) rateUsPanel.OpenPanel();   // ask for a rating once a session
        }

        // if the credits panel is active...
		else if(CreditsPanel.activeInHierarchy) {
            Debug.Log("NinjasUI:: Going from credits to main menu");
            CreditsPanel.SetActive(false);      // turn off credits panel
        }

        // if the dojo panel is active...
        else if(DojoPanel.activeInHierarchy) {
			Debug.Log("NinjasUI:: Going from dojo to main menu");
            DojoPanel.SetActive(false);     // turn off the dojo panel
            dup_anim.SetTrigger("SlideOut");            // play the animation to close the dojo menu
            animCamera.SetTrigger("OutDojo");           // play the animation to change camera back
            DojoMainMenuButton.SetActive(false);        // turn off the main menu button
            DojoMenuButton.SetActive(false);            // turn off the dojo menu button
            characterMove.UpdatePositionOriginal();     // reset character position
        }

		// Runs after every branch, so the main menu and missions panel return no matter which
		// screen was left.
		MainMenuPanel.SetActive(true);                  // turn on the main menu panel
		MissionsPanel.SetActive (true);
		inDojo = false;					                // set 'in dojo' to false
    }

    // facebook panel controls
	public void OpenFbPanelButton() {
		if(!FacebookPanel.activeInHierarchy) {
			FacebookPanel.SetActive(true);
		}
	}

	public void CloseFbPanelButton() {
		if(FacebookPanel.activeInHierarchy) {
			FacebookPanel.SetActive(false);
		}
	}


	// tutorial panel that activates if you don't have enough coins
	public void InsufficientFundsTutorialPanel() {
        Debug.Log("NinjasUI:: Tutorial Panel Activated!");
        
        DisableNextBtn();
		tsp_anim.SetTrigger ("SlideIn"); // play the slide in animation for the tutorial panel
        OpenPanelSoundButton();         // play sound at the opening of the panel
		
        dialogueUI.InsufficientFundsText(TitleText, TutorialDescriptionText);
	}

    // tutorial panel that activates if the IAP is unavailable
	public void IAPUnavailableTutorialPanel() {
        Debug.Log("NinjasUI:: Tutorial Panel Activated!");
        
        DisableNextBtn();
		tsp_anim.SetTrigger ("SlideIn"); // play the slide in animation for the tutorial panel
        OpenPanelSoundButton();         // play sound at the opening of the panel
		dialogueUI.UnavailableText(TitleText, TutorialDescriptionText);
	}

    // tutorial panel that activates if the leaderboards are unavailable
	public void LeaderboardUnavailableTutorialPanel() {
        Debug.Log("NinjasUI:: Tutorial Panel Activated!");
        
        DisableNextBtn();
		tsp_anim.SetTrigger ("SlideIn"); // play the slide in animation for the tutorial panel
        OpenPanelSoundButton();         // play sound at the opening of the panel
		dialogueUI.LeaderboardText(TitleText, TutorialDescriptionText);
	}

    // tutorial panel that activates if the achievements are unavailable
	public void AchievementsUnavailableTutorialPanel() {
        Debug.Log("NinjasUI:: Tutorial Panel Activated!");
        DisableNextBtn();
		tsp_anim.SetTrigger ("SlideIn"); // play the slide in animation for the tutorial panel
        OpenPanelSoundButton();         // play sound at the opening of the panel
		dialogueUI.AchievementsText(TitleText, TutorialDescriptionText);
	}

    // restore button functions
    public void RestorePurchasesButton() {
		Debug.Log("NinjasUI:: Restore Purchases Button Pressed!");	// not wired currently
    }

	// method that is called when a character button is pressed in dojo
	public void BuyCharItemButton(string itemId, int coinCost, Sprite itemSprite, string itemName, CharacterButton button) {
		Debug.Log("NinjasUI:: Buy Character Button Pressed!");
		purchaseSelection.Type = PurchaseSelection.PurchaseType.character;
		purchaseSelection.CharButtonType = button;
		purchaseSelection.ItemId = itemId;
		purchaseSelection.CoinCost = coinCost;
		purchaseSelection.IapAvailable = false;	// not used atm.
		purchaseSelection.ChangeButtonsStates(true, true);
		purchaseSelection.UpdateDisplayedItem(itemSprite, itemName, coinCost);
        PurchasePanel.SetActive(true);
	}

	// method that is called when an accessory button is pressed in dojo
	public void BuyAccItemButton(string itemId, int coinCost, Sprite itemSprite, string itemName, AccessoryButton button) {
		Debug.Log("NinjasUI:: Buy Accessory Button Pressed!");
		purchaseSelection.Type = PurchaseSelection.PurchaseType.accessory;
		purchaseSelection.AccButtonType = button;
		purchaseSelection.ItemId = itemId;
		purchaseSelection.CoinCost = coinCost;
		purchaseSelection.IapAvailable = false;
		purchaseSelection.ChangeButtonsStates(true, true);
		purchaseSelection.UpdateDisplayedItem(itemSprite, itemName, coinCost);
        PurchasePanel.SetActive(true);
	}

	// method that is called when an arena button is pressed in dojo
	public void BuyArenaItemButton(string itemId, int coinCost, Sprite itemSprite, string itemName, ArenaButton button) {
		Debug.Log("NinjasUI:: Buy Arena Button Pressed!");
		purchaseSelection.Type = PurchaseSelection.PurchaseType.arena;
		purchaseSelection.ArenaButtonType = button;
		purchaseSelection.ItemId = itemId;
		purchaseSelection.CoinCost = coinCost;
		purchaseSelection.IapAvailable = false;
		purchaseSelection.ChangeButtonsStates(true, true);
		purchaseSelection.UpdateDisplayedItem(itemSprite, itemName, coinCost);
        PurchasePanel.SetActive(true);
	}

	// method that is called when a ninja star pack button is pressed
	public void BuyNinjaStarsButton(string itemId, int coinCost, Sprite itemSprite, string itemName, NinjaStarButton button) {
		Debug.Log("NinjasUI:: Buy Ninja Stars Button Pressed!");
		purchaseSelection.Type = PurchaseSelection.PurchaseType.ninjaStar;
		purchaseSelection.NinjaStarButtonType = button;
		purchaseSelection.ItemId = itemId;
		purchaseSelection.CoinCost = coinCost;
		purchaseSelection.IapAvailable = false;
		// Ninja star packs pass false as the second argument, unlike every other buy handler here.
		purchaseSelection.ChangeButtonsStates(true, false);
		purchaseSelection.UpdateDisplayedItem(itemSprite, itemName, coinCost);
        PurchasePanel.SetActive(true);
	}

	// method that is called when an upgrade button is pressed in dojo
	public void BuyUpgradeButton(string itemId, int coinCost, Sprite itemSprite, string itemName, UpgradeButton button) {
		Debug.Log("NinjasUI:: Buy Upgrade Button Pressed!");
		purchaseSelection.Type = PurchaseSelection.PurchaseType.upgrade;
		purchaseSelection.UpgradeButtonType = button;
		purchaseSelection.ItemId = itemId;
		purchaseSelection.CoinCost = coinCost;
		purchaseSelection.IapAvailable = false;
		purchaseSelection.ChangeButtonsStates(true, true);
		purchaseSelection.UpdateDisplayedItem(itemSprite, itemName, coinCost);
        PurchasePanel.SetActive(true);
	}

	// method that is called when a word list pack button is pressed
	public void BuyWordListButton(string itemId, int coinCost, Sprite itemSprite, string itemName, WordListButton button) {
		Debug.Log("NinjasUI:: Buy Word List Button Pressed!");
		purchaseSelection.Type = PurchaseSelection.PurchaseType.wordList;
		purchaseSelection.WordButtonType = button;
		purchaseSelection.ItemId = itemId;
		purchaseSelection.CoinCost = coinCost;
		purchaseSelection.IapAvailable = false;
		purchaseSelection.ChangeButtonsStates(true, true);
		purchaseSelection.UpdateDisplayedItem(itemSprite, itemName, coinCost);
        PurchasePanel.SetActive(true);
	}

	// on coin payment confirmation made in the purchase panel
	public void CoinPurchaseConfirmed(int coinCost) {
		// The item's coin cost is passed to the coins manager. The labels are refreshed, store
		// missions are checked, and the state is saved after the panel closes.
		coinsManager.UpdatePlayerCoins(coinCost);
		UpdateCoinText();
		UpdateStarsText();
		missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Store);
        PurchasePanel.SetActive(false);
		saveGameManager.SaveGameState();
	}

	// on iap purchase confirmation made in the purchase panel
	public void IapPurchaseConfirmed() {
		// IAP purchases change no coin total here, so only missions are checked and the state
		// saved.
		missionsManager.CheckMissionCompletion(MissionsManager.CheckType.Store);

        PurchasePanel.SetActive(false);
		saveGameManager.SaveGameState();
	}

	// on buy coin button pressed
	public void BuyCoinsButtonPressed(string keyword, int coinsToAdd) {

	}

    // update dojo menu title
    public void UpdateDojoTitle() {
        if(DojoMainMenuPanel.activeInHierarchy) {
            // Only the first active dojo sub-panel in this order sets the title. If none is
            // active, the title is left unchanged.
            MenuText.text = dialogueUI.GetDojoMenuText(); 
        }
        else if(DojoCharacterPanel.activeInHierarchy) {
			MenuText.text = dialogueUI.GetDojoCharMenuText(); 
        }
        else if(DojoArenaPanel.activeInHierarchy) {
            MenuText.text = dialogueUI.GetDojoArenaMenuText();
        }
        else if(DojoGetNinjaStarsPanel.activeInHierarchy) {
			MenuText.text = dialogueUI.GetDojoStarMenuText(); 
        }
        else if(DojoProfilePanel.activeInHierarchy) {
			MenuText.text = dialogueUI.GetDojoProfileMenuText(); 
        }
        else if(DojoWordListsPanel.activeInHierarchy) {
			MenuText.text = dialogueUI.GetDojoWordMenuText(); 
        }
        else if(DojoUpgradesPanel.activeInHierarchy) {
			MenuText.text = dialogueUI.GetDojoUpgradeMenuText(); 
        }
    }
        
    // dojo menu buttons functions
    // back button pressed
    public void BackDojoMenuButtonPressed() {
		Debug.Log("NinjasUI:: Back Dojo Menu Button Pressed!");
		// The menu button swap happens first. The panels are then reset so only the dojo main menu
		// shows, and the title is refreshed last because it reads which panel is active.
		DojoMainMenuButtonSwitch();

        // unaltered character reset
        if(DojoCharacterPanel.activeInHierarchy) {
            characterMove.UpdatePositionDojo();
        }

		DojoMainMenuPanel.SetActive(true);
		DojoProfilePanel.SetActive(false);
        DojoWordListsPanel.SetActive(false);
        DojoCharacterPanel.SetActive(false);
        DojoGetNinjaStarsPanel.SetActive(false);
        DojoUpgradesPanel.SetActive(false);
        DojoArenaPanel.SetActive(false);
		RestoreButtonEnable(true);
		// Arena selection is cleared on leaving so arena scrolling stops responding outside the
		// arena panel.
		arenaContentSelected = false;
        UpdateDojoTitle();
    }
    
    // character selection button
    public void CharacterSelectionButtonPressed() {
		Debug.Log("NinjasUI:: Character Selection Button Pressed!");
		characterManager.RefreshCharBtnStates();
		characterManager.RefreshAccBtnStates();
		DojoMenuButtonSwitch();
		DojoMainMenuPanel.SetActive(false);
		DojoCharacterPanel.SetActive(true);
		DojoCharacterSelect.SetActive(false);
		DojoAccessorySelect.SetActive(false);
		DojoCharacterSelectHighlight.SetActive(false);
		DojoAccessorySelectHighlight.SetActive(false);
		ResetCharacterButton.SetActive(false);
		RestoreButtonEnable(false);
		// Neither tab is selected on entry. Scrolling flags are set only when the character or
		// accessory tab is chosen.
		charContentSelected = false;
		accContentSelected = false;
		UpdateDojoTitle();
	}

	// character select tab
	public void CharacterSelectButtonPressed() {
		Debug.Log("NinjasUI:: Character SelectButton Pressed!");
		characterManager.RefreshCharBtnStates();
		DojoCharacterSelect.SetActive(true);
		DojoAccessorySelect.SetActive(false);
		DojoCharacterSelectHighlight.SetActive(true);
		DojoAccessorySelectHighlight.SetActive(false);
		ResetCharacterButton.SetActive(true);
		charContentSelected = true;
		accContentSelected = false;
	}

	// accessory select tab
	public void AccessorySelectButtonPressed() {
		Debug.Log("NinjasUI:: Accessory Select Button Pressed!");
		characterManager.RefreshAccBtnStates();
		DojoCharacterSelect.SetActive(false);
		DojoAccessorySelect.SetActive(true);
		DojoCharacterSelectHighlight.SetActive(false);
		DojoAccessorySelectHighlight.SetActive(true);
		ResetCharacterButton.SetActive(true);
		accContentSelected = true;
		charContentSelected = false;
	}
	
	// arena selection button
	public void ArenaSelectionButtonPressed() {
        Debug.Log("NinjasUI:: Arena Selection Button Pressed!");
        arenaSettingManager.RefreshButtonStates();
		DojoMenuButtonSwitch();
        DojoMainMenuPanel.SetActive(false);
        DojoArenaPanel.SetActive(true);
		RestoreButtonEnable(false);
		arenaContentSelected = true;
		UpdateDojoTitle();
	}

	// get coins button
	public void GetCoinsButtonPressed() {
	}
	
	// get ninja stars button
	public void GetNinjaStarsButtonPressed() {
        Debug.Log("NinjasUI:: Get Ninja Stars Button Pressed!");
		DojoMenuButtonSwitch();
        DojoMainMenuPanel.SetActive(false);
        DojoGetNinjaStarsPanel.SetActive(true);
		RestoreButtonEnable(false);
		UpdateDojoTitle();
	}

    // profile button
    public void ProfileButtonPressed() {
		Debug.Log("NinjasUI:: Profile Button Pressed!");
		DojoMenuButtonSwitch();
        DojoMainMenuPanel.SetActive(false);
        DojoProfilePanel.SetActive(true);
		RestoreButtonEnable(false);
        
        // The profile always opens on the level tab, and every tab's text is refreshed once on
        // opening rather than on each tab switch.
        LevelTab.SetActive(true);
        RankingTab.SetActive(false);
        BestsTab.SetActive(false);
        CurrencyTab.SetActive(false);
        WordsTab.SetActive(false);
        DojoTab.SetActive(false);

        // update all text of profile panel upon opening
        profileTabs.UpdateLevelTab();
        profileTabs.UpdateBestsTab();
        profileTabs.UpdateCurrencyTab();
        profileTabs.UpdateWordsTab();
        profileTabs.UpdateDojoTab();
		UpdateDojoTitle();
    }

    // tab buttons
    
    // level tab button pressed
    public void LevelTabButtonPressed() {
		Debug.Log("NinjasUI:: Profile Level Button Pressed!");
        LevelTab.SetActive(true);
        RankingTab.SetActive(false);
        BestsTab.SetActive(false);
        CurrencyTab.SetActive(false);
        WordsTab.SetActive(false);
        DojoTab.SetActive(false);
        UpdateXpText();
    }

    // ranking tab button pressed
	public void RankingTabButtonPressed() {
		Debug.Log("NinjasUI:: Profile Ranking Button Pressed!");
		LevelTab.SetActive(false);
		RankingTab.SetActive(true);
		BestsTab.SetActive(false);
		CurrencyTab.SetActive(false);
		WordsTab.SetActive(false);
		DojoTab.SetActive(false);
	}

    // personal bests tab button pressed
	public void BestsTabButtonPressed() {
		Debug.Log("NinjasUI:: Profile Personal Bests Button Pressed!");
		LevelTab.SetActive(false);
		RankingTab.SetActive(false);
		BestsTab.SetActive(true);
		CurrencyTab.SetActive(false);
		WordsTab.SetActive(false);
		DojoTab.SetActive(false);
	}

    // currency tab button pressed
	public void CurrencyTabButtonPressed() {
		Debug.Log("NinjasUI:: Profile Currency Button Pressed!");
		LevelTab.SetActive(false);
		RankingTab.SetActive(false);
		BestsTab.SetActive(false);
		CurrencyTab.SetActive(true);
		WordsTab.SetActive(false);
		DojoTab.SetActive(false);
	}

    // words tab button pressed
	public void WordsTabButtonPressed() {
		Debug.Log("NinjasUI:: Profile Words Button Pressed!");
        LevelTab.SetActive(false);
        RankingTab.SetActive(false);
        BestsTab.SetActive(false);
        CurrencyTab.SetActive(false);
        WordsTab.SetActive(true);
        DojoTab.SetActive(false);
	}

    // dojo upgrades tab button pressed
	public void DojoTabButtonPressed() {
		Debug.Log("NinjasUI:: Profile Upgrades Button Pressed!");
        LevelTab.SetActive(false);
        RankingTab.SetActive(false);
        BestsTab.SetActive(false);
        CurrencyTab.SetActive(false);
        WordsTab.SetActive(false);
        DojoTab.SetActive(true);
	}
	
	// word list selection button
	public void WordListButtonPressed() {
        Debug.Log("NinjasUI:: Word List Selection Button Pressed!");
        wordListsManager.RefreshButtonStates();
		DojoMenuButtonSwitch();
        DojoMainMenuPanel.SetActive(false);
        DojoWordListsPanel.SetActive(true);
		RestoreButtonEnable(false);
        UpdateDojoTitle();
    }

    // dojo word list selected button
	public void dojoWordListSelectedButtonPressed () {
		Debug.Log("NinjasUI:: Dojo Word List Button Pressed!");
	}

    // upgrade button selected
	public void UpgradeButtonPressed() {
		Debug.Log("NinjasUI:: Upgrade Selection Button Pressed!");
        upgradesManager.RefreshButtonStates();
		DojoMenuButtonSwitch();
        DojoMainMenuPanel.SetActive(false);
        DojoUpgradesPanel.SetActive(true);
		RestoreButtonEnable(false);
		UpdateDojoTitle();
	}

	// restore button.. not wired
	public void RestoreButtonEnable(bool enabled) {
	}

	// character control tab functions

	// right turn
	public void OnPointerDownRightButton() {
		turnPlayerRight = true;
	}

	public void OnPointerUpRightButton() {
		turnPlayerRight = false;
	}
	
	public void RightRotation() {
		characterMove.UpdatePositionRight();
	}

	// left turn
	public void OnPointerDownLeftButton() {
		turnPlayerLeft = true;
	}
	
	public void OnPointerUpLeftButton() {
		turnPlayerLeft = false;
	}
	
	public void LeftRotation() {
		characterMove.UpdatePositionLeft();
	}
	
	// reset accessories button
	public void AccessoryResetButton() {
		// The character's position is reset before its accessories are removed, and the accessory
		// buttons are then refreshed to match.
		Debug.Log ("NinjasUI:: Character Reset Button Pressed!");
		characterMove.UpdatePositionDojo();
		character.UnloadAllAccessories();
		characterManager.RefreshAccBtnStates();
	}
#endregion

#region "Coins and XP Methods"
	// method that updates the coin display for dojo and game
    public void UpdateCoinText() {
		// dojo coins text
		if(DojoPanel.activeInHierarchy) {
			DojoCoinsText.text = coinsManager.PlayerCoins.ToString();
		}
		// game coins text
		else if(NinjaGamePanel.activeInHierarchy) {
			GameCoinsText.text = coinsManager.PlayerCoins.ToString();
		}
    }

    // method that updates the xp display in the dojo
    public void UpdateXpText() {
		// dojo xp text
		if(DojoPanel.activeInHierarchy) {
			DojoXpText.text = xpManager.PlayerXPs.ToString();
		}
    }
#endregion

#region "Ninja Stars Methods"
    // method that update the total ninja star ui for dojo and game
	public void UpdateStarsText() {
		// dojo ninja star text
		if(DojoPanel.activeInHierarchy) {
			DojoStarsText.text = ninjaStarManager.PlayerNinjaStars.ToString();
		}
		// game ninja star text
		else if(NinjaGamePanel.activeInHierarchy) {
			// The in-game label has an "x" prefix, so 3 stars shows as "x3". The dojo label shows
			// the bare number.
			GameStarsText.text = "x" + ninjaStarManager.PlayerNinjaStars.ToString();
		}
    }
#endregion

#region "Content Holder Scrollviews"
	/// <summary>
	/// Moves the content holder horizontally in world space by value. For example, with pos.x = 100
	/// and value = -5, the holder moves to x = 95. Repeated calls accumulate the offset.
	/// </summary>
	public void CharacterContentPane(float value) {
		Vector3 pos = charHolderRT.transform.position;
		pos.x = pos.x + value;
		charHolderRT.transform.position = pos;
	}
	
	public void AccessoryContentPane(float value) {
		Vector3 pos = accHolderRT.transform.position;
		pos.x = pos.x + value;
		accHolderRT.transform.position = pos;
	}
	
	public void ArenaContentPane(float value) {
		Vector3 pos = arenaHolderRT.transform.position;
		pos.x = pos.x + value;
		arenaHolderRT.transform.position = pos;
	}


	/// <summary>
	/// Mission lists scroll vertically, so the offset goes on y instead of x.
	/// </summary>
	public void MissionBattleContentPane(float value) {
		Vector3 pos = missionBattleHolderRT.transform.position;
		pos.y = pos.y + value;
		missionBattleHolderRT.transform.position = pos;
	}

	public void MissionDojoContentPane(float value) {
		Vector3 pos = missionDojoHolderRT.transform.position;
		pos.y = pos.y + value;
		missionDojoHolderRT.transform.position = pos;
	}

	public void MissionOtherContentPane(float value) {
		Vector3 pos = missionOtherHolderRT.transform.position;
		pos.y = pos.y + value;
		missionOtherHolderRT.transform.position = pos;
	}

	public void MissionCompContentPane(float value) {
		Vector3 pos = missionCompHolderRT.transform.position;
		pos.y = pos.y + value;
		missionCompHolderRT.transform.position = pos;
	}

	// move content to the right
	public void OnPointerDownContentRightButton() {
		moveContentRight = true;
	}

	public void OnPointerUpContentRightButton() {
		moveContentRight = false;
	}

	// move content to the left
	public void OnPointerDownContentLeftButton() {
		moveContentLeft = true;
	}

	public void OnPointerUpContentLeftButton() {
		moveContentLeft = false;	
	}

	// reset the position of the content holder
	public void ResetContent(GameObject contentHolder, bool scrollview) {
		scrollview = false;
	}
#endregion
#region "Sound Events"
	// generic button click sound
	public void GenericSoundButton() {
        Debug.Log("NinjasUI:: play button sound!");
        UIBtnAudioItem.PlaySound(audioManager.buttonClickSoundClip);
	}

	// when a panel opens
	public void OpenPanelSoundButton() {
		Debug.Log("NinjasUI:: play open panel button sound!");
		GUICanvasAudioItem.PlaySound(audioManager.panelOpenSoundClip);
    }

	// when a panel closes
	public void ClosePanelSoundButton() {
		Debug.Log("NinjasUI:: play close panel button sound!");
		GUICanvasAudioItem.PlaySound(audioManager.panelOpenSoundClip);
	}

#endregion

#region "Misc"
    // go to the dojo from the selection tute
    public void GoToDojoFromSelection() {
        // The order matters. Returning to the main menu closes the game panel first, then opening
        // the dojo resets its sub-panels, and only then is the word list panel opened on top.
        MainMenuButtonPressed();
        dojoButtonPressed();
        WordListButtonPressed();
    }
#endregion


    // enum for the dojo profile tutorial
    public enum DojoItemType {
        WordList, 
        Character,
        Accessory,
        Arena,
        Upgrade, 
        NinjaStar, 
        Coin,
    };
}
