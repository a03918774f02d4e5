using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What Unity's scene files hold for the game: each scene's objects, their components, the references the
/// engine cannot guess (several objects of one type, prefabs, the main camera) and the lengths of arrays.
/// A child named after a field is what that field points at; the engine stand-in fills everything else.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("gameStart", () =>
        {
            // a shipped build: the trial check is in force
            Engine.Set(Obj("SelneTraManager", typeof(SelneTraManager)).GetComponent<SelneTraManager>(), "isTest", false);
            SceneManagement();
        });
        Engine.RegisterScene("loadScene", () => SceneManagement());
        Engine.RegisterScene("loadScene_French", () => SceneManagement(SelectedLanguage.Language.French));
        Engine.RegisterScene("fightScene", () => FightScene());
        Engine.RegisterScene("fightScene_French", () => FightScene(SelectedLanguage.Language.French));
        Engine.RegisterScene(OlderSceneName, OlderScene);
    }

    /// <summary>The older fight scene, the example's second start.</summary>
    public const string OlderSceneName = "olderFightScene";

    /// <summary>
    /// The older scene: the state manager shows the "MainGame" screen, whose modes are the ninja round and the dojo
    /// (its screens: the card carousel, the profile stats, the word lists, the menu); the fight manager with its four
    /// actor slots; the NGUI typing input, a word group and a scrolled panel.
    /// </summary>
    static void OlderScene()
    {
        GameObject camera = Obj("Main Camera", typeof(Camera), typeof(Animation));
        Obj("Gui Camera", typeof(Camera));
        GameObject fight = Obj("FightManager", typeof(FightManager), typeof(WordManager), typeof(PickupManager));
        Engine.Set(fight.GetComponent<FightManager>(), "actors", new CharacterScript[(int)FightManager.Characters.C_NumOfActors]);
        Prefab(fight.GetComponent<FightManager>(), "CharacterPrefab", "CharacterScript");

        // the ninja round's screens: hearts, words, time and coins in play; the results after
        foreach (string text in new[] { "word0", "word1", "timeLabel", "coinsLabel" }) Obj("MainGame/GameMode_NinjaGame/inGameGui/" + text, typeof(Text));
        for (int i = 0; i < 3; i++) foreach (string heart in new[] { "hearts", "emptyHearts" }) Obj("MainGame/GameMode_NinjaGame/inGameGui/heartContainer/" + heart + i, typeof(Image));
        foreach (string text in new[] { "bestStreakLabel", "coinsEarnedLabel", "ninjasDefeatedLabel", "accuracyLabel" }) Obj("MainGame/GameMode_NinjaGame/endGameGui/" + text, typeof(Text));
        Obj("MainGame/GameMode_NinjaGame/endGameGui/winGroup");
        Obj("MainGame/GameMode_NinjaGame/endGameGui/loseGroup");
        Obj("MainGame/GameMode_NinjaGame/endGameGui/leaveButton", typeof(Button));
        Obj("MainGame/GameMode_NinjaGame/startAnimation/intro", typeof(Animation));
        Obj("MainGame/GameMode_NinjaGame/startAnimation", typeof(AnimationPlayer));
        NinjasScriptDEPRECATED ninjas = Obj("MainGame/GameMode_NinjaGame", typeof(NinjasScriptDEPRECATED)).GetComponent<NinjasScriptDEPRECATED>();
        Engine.Set(ninjas, "hearts", new Image[3]);
        Engine.Set(ninjas, "emptyHearts", new Image[3]);

        // the dojo's screens, in the order of DojoGameMode.Screens; the menu shows first
        string dojo = "MainGame/GameMode_TheDojo/";
        Obj(dojo + "Character/previewUI");
        foreach (string carousel in new[] { "characterCardController", "accessoryCardController" }) Obj(dojo + "Character/" + carousel, typeof(CardController));
        CharacterScreen cards = Obj(dojo + "Character", typeof(CharacterScreen)).GetComponent<CharacterScreen>();
        Prefab(cards, "characterCardPrefab", "CharacterCard");
        Prefab(cards, "accessoryCardPrefab", "AccessoryCard");
        for (int i = 0; i < 5; i++) Obj(dojo + "Profile/NinjasPage/statLabels" + i, typeof(Text));
        Engine.Set(Obj(dojo + "Profile/NinjasPage", typeof(StatPage)).GetComponent<StatPage>(), "statLabels", new Text[5]);
        Obj(dojo + "Profile", typeof(ProfileScreen));
        GameObject[] screens = { Obj(dojo + "Character"), Obj(dojo + "Profile"), Obj(dojo + "WordsList"), Obj(dojo + "MainMenu") };
        for (int i = 0; i < 3; i++) screens[i].SetActive(false);
        Engine.Set(Obj("MainGame/GameMode_TheDojo", typeof(DojoGameMode)).GetComponent<DojoGameMode>(), "screens", screens);
        foreach (string mode in new[] { "GameMode_NinjaGame", "GameMode_TheDojo" }) Obj("MainGame/" + mode).SetActive(false);
        MainGameScreen main = Obj("MainGame", typeof(MainGameScreen)).GetComponent<MainGameScreen>();
        // the loading state shows the main game: nothing in the code asks for another state
        Engine.Set(Obj("StateManager", typeof(StateManager)).GetComponent<StateManager>(), "screens", new GenericGuiScreen[] { null, main, main });

        // the NGUI screens: the typing input, a word group and its button, a scrolled list and its button
        Obj("TextInput", typeof(UIInput), typeof(TextInputManager));
        Obj("WordGroup/button/label", typeof(UILabel));
        Obj("WordGroup/button", typeof(WordButtonScript));
        Obj("WordGroup", typeof(WordGroupScript));
        for (int i = 0; i < 8; i++) Obj("ScrollList/item" + i, typeof(UILabel)).transform.localPosition = new Vector3(0, -40 * i, 0);
        Scroller scroller = Obj("ScrollList", typeof(UIPanel), typeof(Scroller)).GetComponent<Scroller>();
        scroller.GetComponent<UIPanel>().clipRange = new Vector4(0, -60, 200, 160);
        Engine.Set(Obj("ScrollDown", typeof(ScrollerButtonScript)).GetComponent<ScrollerButtonScript>(), "scrollAmount", 40f);
    }

    /// <summary>The scene's router; a language's scenes carry that language in their SelectedLanguage.</summary>
    static void SceneManagement(SelectedLanguage.Language language = SelectedLanguage.Language.English)
    {
        Obj("SceneManagement/loadingScreen/BlackScreenAnim", typeof(Animator));
        Obj("SceneManagement/loadingScreen", typeof(LoadingScreen));
        Engine.Set(Obj("SceneManagement", typeof(SelectedLanguage), typeof(NinjaSceneManagement)).GetComponent<SelectedLanguage>(), "gameLanguage", language);
    }

    static void FightScene(SelectedLanguage.Language language = SelectedLanguage.Language.English)
    {
        SceneManagement(language);
        Obj("AudioManager", typeof(AudioSource), typeof(AudioManager), typeof(MusicManager));
        GameObject camera = Obj("Main Camera", typeof(Camera), typeof(Animator));
        Obj("Directional light", typeof(Light));

        // the canvas: DialogueUI wakes first, its lists are read by every manager
        GameObject canvas = Obj("NinjasUICanvas", typeof(DialogueUI));
        // each script's own sound players and particle effects
        foreach (string item in new[] { "NinjasUICanvas/GUICanvasAudioItem", "NinjasUICanvas/UIBtnAudioItem", "NinjasUICanvas/GameAudioItem", "GameManager/GameAudioItem",
            "GameManager/wordAudioItem", "ProgressionManagers/levelAudioItem", "PickupAndCoinManagers/coinAudioItem", "Player/HeartLossAudioItem" }) Obj(item, typeof(AudioItem));
        foreach (string effect in new[] { "Player/PS_loseHeart", "Player/PS_levelUp", "NinjaLeft/incorrectWordPS", "NinjaLeft/correctWordPS", "NinjaRight/incorrectWordPS", "NinjaRight/correctWordPS" })
            Obj(effect, typeof(ParticleSystem), typeof(ParticleEnabler));
        Obj("NinjasUICanvas/ninjasLogo", typeof(Animator), typeof(NinjasLogoAnims));
        foreach (string panel in new[] { "TutorialSidePanel", "confirmationPanel", "MissionsPanel", "DojoPanel/DojoUIPanel" }) Obj("NinjasUICanvas/" + panel, typeof(Animator));
        Obj("NinjasUICanvas/TutorialNextButton", typeof(Button));
        // the round's panel holds the word-list choice (hidden until Fight), the end screen and its titles
        Obj("NinjasUICanvas/NinjaGamePanel/SelectWordListPanel").SetActive(false);
        Obj("NinjasUICanvas/NinjaGamePanel/EndGamePanel/WinTitle");
        Obj("NinjasUICanvas/NinjaGamePanel/EndGamePanel/LoseTitle");
        Obj("NinjasUICanvas/NinjaGamePanel/EndGamePanel", typeof(Animator), typeof(GameOverPanel));
        Obj("NinjasUICanvas/NinjaGamePanel/rewardsPanel", typeof(RewardsPanel));
        Obj("NinjasUICanvas/NinjaGamePanel/timeUpPanel/timesup", typeof(Animator), typeof(TimesUp));
        Obj("NinjasUICanvas/NinjaGamePanel/timeUpPanel", typeof(TimeUpPanel));
        foreach (string button in new[] { "GiveUpButton", "UseNinjaStarButton", "SwitchNinjaButton", "keyboardButton" }) Obj("NinjasUICanvas/NinjaGamePanel/" + button, typeof(Button));
        Obj("NinjasUICanvas/levelPanel", typeof(Animator), typeof(LevelPanel));
        Obj("NinjasUICanvas/RateUs/panel/thanksText").SetActive(false);
        Obj("NinjasUICanvas/RateUs/panel").SetActive(false);
        Obj("NinjasUICanvas/RateUs", typeof(RateUsPanel));
        // the dojo's panels, each shown by its button
        // each profile tab holds its texts
        string[][] tabs = { new[] { "LevelTab", "levelText", "xpText" }, new[] { "RankingTab" },
            new[] { "BestsTab", "accuracyText", "wordStreakText", "roundStreakText", "roundsWonText", "ninjasDefeatedText", "missionsCompletedText" },
            new[] { "CurrencyTab", "coinsText", "totalCoinsText", "coinsUsedText", "starsText", "starsUsedText" },
            new[] { "WordsTab", "mostUsedWordListText" }, new[] { "DojoTab", "characterText", "arenaText", "itemsBoughtText" } };
        foreach (string[] tab in tabs)
        {
            Obj("NinjasUICanvas/DojoPanel/DojoProfilePanel/" + tab[0]);
            foreach (string text in tab.Skip(1)) Obj("NinjasUICanvas/DojoPanel/DojoProfilePanel/" + tab[0] + "/" + text, typeof(Text));
        }
        Obj("NinjasUICanvas/DojoPanel/DojoProfilePanel", typeof(ProfileTabs));
        foreach (string panel in new[] { "DojoMainMenuPanel", "DojoWordListsPanel", "DojoGetNinjaStarsPanel", "DojoCharacterPanel", "DojoArenaPanel", "DojoUpgradesPanel", "PurchasePanel" }) Obj("NinjasUICanvas/DojoPanel/" + panel);
        Obj("NinjasUICanvas/DojoPanel/PurchasePanel", typeof(PurchaseSelection)).SetActive(false);
        GameObject[] missionContents = new GameObject[4];
        string[] missionLists = { "Battle", "Dojo", "Other", "Comp" };
        for (int i = 0; i < 4; i++) missionContents[i] = Obj("NinjasUICanvas/MissionsPanel/mission" + missionLists[i] + "ScrollView/mission" + missionLists[i] + "Content", typeof(RectTransform));
        GUIWrangler hud = Obj("NinjasUICanvas", typeof(GUIWrangler)).GetComponent<GUIWrangler>();
        Engine.Set(hud, "heartImagesThree", new Sprite[4]);
        Engine.Set(hud, "heartImagesFive", new Sprite[6]);
        Keyboard();

        GameObject dojo = Obj("DojoManagers", typeof(ArenaManager), typeof(UpgradesManager), typeof(WordListsManager), typeof(CharacterManager), typeof(ArenaSettingManager));
        foreach (string content in new[] { "upgradeListContent", "dojoWordListsContent", "selectWordListsContent", "characterListContent", "accessoryListContent", "arenaListsContent" })
            Obj("DojoManagers/" + content, typeof(RectTransform));
        Prefab(dojo.GetComponent<UpgradesManager>(), "upgradeButtonPrefab", "UpgradeButton");
        Prefab(dojo.GetComponent<WordListsManager>(), "dojoWordListButtonPrefab", "WordListButton");
        Prefab(dojo.GetComponent<WordListsManager>(), "selectWordListButtonPrefab", "SelectedWordListButton");
        Prefab(dojo.GetComponent<CharacterManager>(), "characterButtonPrefab", "CharacterButton");
        Prefab(dojo.GetComponent<CharacterManager>(), "accessoryButtonPrefab", "AccessoryButton");
        Prefab(dojo.GetComponent<ArenaSettingManager>(), "arenaButtonPrefab", "ArenaButton");

        GameObject pickups = Obj("PickupAndCoinManagers", typeof(CoinsManager), typeof(PickupsManager), typeof(XpManager), typeof(NinjaStarManager));
        Engine.Set(Obj("PickupAndCoinManagers/xpPickup", typeof(Animator), typeof(ParticleEnabler), typeof(Pickup)).GetComponent<Pickup>(), "currType", PickupsManager.PickupType.XP);
        Obj("PickupAndCoinManagers/dojoGetStarsContent", typeof(RectTransform));
        for (int i = 1; i <= 5; i++) Prefab(pickups.GetComponent<PickupsManager>(), "CoinPrefab" + i, "Coin" + i);
        Prefab(pickups.GetComponent<NinjaStarManager>(), "getStarsButtonPrefab", "NinjaStarButton");

        MissionsManager missions = Obj("ProgressionManagers", typeof(MissionsManager), typeof(LevelManager)).GetComponent<MissionsManager>();
        for (int i = 0; i < 4; i++) Engine.Set(missions, "item" + missionLists[i] + "Holder", missionContents[i]);
        Engine.Set(missions, "itemAchHolder", missionContents[3]);
        Prefab(missions, "missionItemPrefab", "MissionItem");
        Prefab(missions, "itemAchPrefab", "AchievementItem");

        Obj("Player", typeof(AudioSource), typeof(AccessoryPlacement), typeof(Character), typeof(CharacterMove), typeof(Player));
        // the player stands in the middle; a ninja falls in at its side, sneaks in and is thrown back out
        Ninja[] ninjas = { Ninja("NinjaLeft", global::Ninja.NinjaPosition.Left, -1), Ninja("NinjaRight", global::Ninja.NinjaPosition.Right, 1) };

        GameObject game = Obj("GameManager", typeof(GameLoop), typeof(TrapManager), typeof(NinjasUnityAnalyticsManager));
        Engine.Set(game.GetComponent<GameLoop>(), "ninjas", ninjas);
        Engine.Set(game.GetComponent<GameLoop>(), "ninjaWordLabels", new Text[2]);
        Engine.Set(game.GetComponent<GameLoop>(), "ninjaSpawns", new[] { Obj("GameManager/ninjaSpawns0").transform, Obj("GameManager/ninjaSpawns1").transform });
        for (int i = 0; i < 2; i++) game.transform.Find("ninjaSpawns" + i).localPosition = new Vector3(i == 0 ? -5 : 5, 5, 0);
        TrapManager traps = game.GetComponent<TrapManager>();
        Engine.Set(traps, "ninjaLeft", ninjas[0]);
        Engine.Set(traps, "ninjaRight", ninjas[1]);
        Prefab(traps, "flowerPotTrapPrefab", "FlowerPotTrap");
        Prefab(traps, "rakeTrapPrefab", "RakeTrap");
        // the save is loaded after the round is set up (its first round number is the save's) and before the
        // shop lists are built from what it holds
        Obj("GameManager", typeof(SaveGameManager));
        Engine.Set(Obj("NinjasUICanvas", typeof(NinjasUI)).GetComponent<NinjasUI>(), "mainCamera", camera);
    }

    static Ninja Ninja(string name, Ninja.NinjaPosition side, int sign)
    {
        // the ninja's labels show only when it is the target or a letter was wrong
        Obj(name + "/NinjaIncorrectWordLabel", typeof(Text)).SetActive(false);
        Obj(name + "/NinjaSelectedLabel").SetActive(false);
        Obj(name + "/hitEffectAnimator", typeof(Animator));
        Ninja ninja = Obj(name, typeof(AudioSource), typeof(Ninja)).GetComponent<Ninja>();
        Engine.Set(ninja, "ninjaPosition", side);
        Engine.Set(ninja, "movementSpeed", new Vector3(-sign, 0, 0));
        Engine.Set(ninja, "flyingSpeed", new Vector3(10 * sign, 0, 0));
        Prefab(ninja, "SmokeBombPrefab", "SmokeBomb");
        return ninja;
    }

    /// <summary>The on-screen keyboard: a key object "Key_a" ... "Key_z" and "Key_space", each with its label.</summary>
    static void Keyboard()
    {
        List<GameObject> keys = new List<GameObject>();
        foreach (string letter in "abcdefghijklmnopqrstuvwxyz".ToCharArray().Select(c => c.ToString()).Append("space"))
        {
            string path = "NinjasUICanvas/KeyboardLandscape/Key_" + letter;
            Obj(path + "/feedback", typeof(Animator));
            Obj(path + "/Label", typeof(Text)).GetComponent<Text>().text = letter == "space" ? " " : letter;
            GameObject key = Obj(path, typeof(Button), typeof(Image), typeof(OnScreenKeyboardButton));
            Engine.Set(key.GetComponent<OnScreenKeyboardButton>(), "type", letter == "space" ? SimpleWordManager.KeyboardButtons.SpaceKey : SimpleWordManager.KeyboardButtons.LetterKey);
            keys.Add(key);
        }
        Engine.Set(Obj("NinjasUICanvas", typeof(OnScreenKeyboard)).GetComponent<OnScreenKeyboard>(), "keys", keys);
    }

    /// <summary>The object at a path of names (made where missing), with the components it lacks added.</summary>
    static GameObject Obj(string path, params Type[] components)
    {
        Transform t = null;
        foreach (string part in path.Split('/'))
        {
            Transform next = t == null ? GameObject.Find(part)?.transform : t.Find(part);
            if (next == null) { next = new GameObject(part).transform; next.SetParent(t, false); }
            t = next;
        }
        foreach (Type type in components) if (t.gameObject.GetComponent(type) == null) t.gameObject.AddComponent(type);
        return t.gameObject;
    }

    static void Prefab(Component owner, string field, string prefab)
    {
        Engine.Set(owner, field, Resources.Load<GameObject>("Prefabs/" + prefab));
    }
}
