/*
 * Checks mission, reward and profile progress reached through the main menu. Rows opens a mission
 * tab and reads the description of every item in that tab. The last test plays and buys on one
 * data folder, then starts again on it to see the same values come back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class ProgressTests
{
    /// <summary>The rows of a mission list, shown by its tab.</summary>
    static string[] Rows(string list)
    {
        // "Comp" is widened only for the button: that list presses ShowScrollViewCompletedButton
        // but still reads missionCompScrollView/missionCompContent.
        Play.Run("press NinjasUI.ShowScrollView" + (list == "Comp" ? "Completed" : list) + "Button");
        // GetComponentsInChildren with true also returns inactive items, so the rows are read even
        // if some are hidden.
        return GameObject.Find("NinjasUICanvas/MissionsPanel/mission" + list + "ScrollView/mission" + list + "Content")
            .GetComponentsInChildren<MissionItem>(true).Select(m => m.Description).ToArray();
    }

    [Fact]
    public void ACompletedMissionPopsUpGivesItsRewardAndMovesToTheCompletedList()
    {
        Play.Start();
        // Visiting the credits and coming back completes mission_16 and shows its pop-up; its
        // reward here is 10 coins and 25 XP.
        Play.Run("press NinjasUI.creditsButtonPressed", "press NinjasUI.MainMenuButtonPressed");
        Assert.NotNull(Play.Get<AchievementItem>());
        Assert.Contains("mission_16", Play.Get<MissionsManager>().MissionCompletedIds);
        Assert.Equal(10, Play.Get<CoinsManager>().PlayerCoins);
        Assert.Equal(25, Play.Get<XpManager>().PlayerXPs);

        Play.Run("press NinjasUI.missionsButtonPressed");
        Assert.Contains("Win a round.", Rows("Battle"));
        Assert.Contains("Buy the Big Wrestler.", Rows("Dojo"));
        Assert.Contains("Use a ninja star.", Rows("Other"));
        Assert.Equal(new[] { "Visit the credits." }, Rows("Comp"));
    }

    [Fact]
    public void TheProfileShowsTheProgressOnItsTabs()
    {
        Play.Start();
        Play.Run("press NinjasUI.creditsButtonPressed", "press NinjasUI.MainMenuButtonPressed", "press NinjasUI.dojoButtonPressed", "press NinjasUI.ProfileButtonPressed");
        // Only the open tab's text exists, so coinsText is absent until the currency tab is
        // pressed, and xpText goes once it is.
        Assert.Equal("25 / 50", GameObject.Find("xpText").GetComponent<Text>().text);
        Assert.Null(GameObject.Find("coinsText"));
        Play.Run("press NinjasUI.CurrencyTabButtonPressed");
        Assert.Equal("10", GameObject.Find("coinsText").GetComponent<Text>().text);
        Assert.Null(GameObject.Find("xpText"));
    }

    [Fact]
    public void TutorialsInfoCardsAndUnavailablePanelsShowTheirTexts()
    {
        Play.Start();
        Text title = GameObject.Find("TitleText").GetComponent<Text>();
        Play.Run("press NinjasUI.tutorialButtonPressed");
        string first = title.text;
        Play.Run("press NinjasUI.tutorialNextButtonPressed");
        Assert.NotEqual(first, title.text);
        Play.Run("press NinjasUI.tutorialCloseButtonPressed", "press NinjasUI.AchievementsUnavailableTutorialPanel");
        // The expected title is looked up from DialogueUI under the key "natitle" rather than
        // written out.
        Assert.Equal(Play.Get<DialogueUI>().GetTextFromKey(SelectedLanguage.Language.English, "natitle"), title.text);
        Play.Run("press NinjasUI.dojoButtonPressed", "press NinjasUI.CharacterSelectionButtonPressed", "press CharacterButton.2.TutorialButton");
        Assert.Equal("Big Wrestler", title.text);
    }

    [Fact]
    public void ANewStartRestoresTheProgressThePurchasesTheChoicesAndTheSound()
    {
        string data = Play.NewData();
        Play.Start(data);
        Play.StartRound();
        Play.WinRound();
        // Coins and level are set directly so that the arena purchase below goes through.
        Play.Get<CoinsManager>().PlayerCoins += 1000;
        Play.Get<LevelManager>().CurrLevel = 5;
        Play.Run("press NinjasUI.RewardstoEndGameScreen", "press NinjasUI.MainMenuButtonPressed", "press NinjasUI.dojoButtonPressed", "press NinjasUI.ArenaSelectionButtonPressed");
        Play.Run("click ArenaButton.3", "press PurchaseSelection.CoinPurchaseButton", "click ArenaButton.3");
        Play.Run("press AudioManager.SFXToggleButton", "press MusicManager.MusicToggleButton");
        CoinsManager coins = Play.Get<CoinsManager>();
        // An anonymous type compares member by member, so one Assert.Equal covers every value.
        // Collections are joined into strings so their contents, not their references, are
        // compared.
        var before = new { coins.PlayerCoins, Play.Get<XpManager>().PlayerXPs, Play.Get<LevelManager>().CurrLevel, Play.Get<NinjaStarManager>().PlayerNinjaStars,
            Ids = string.Join(",", coins.CoinPurchaseIDs), Missions = string.Join(",", Play.Get<MissionsManager>().MissionCompletedIds), Play.Get<Character>().CharBodyType };

        // The engine is fresh but the data folder is the same, so every value has to come back
        // from what was saved.
        Play.Start(data);
        coins = Play.Get<CoinsManager>();
        Assert.Equal(before, new { coins.PlayerCoins, Play.Get<XpManager>().PlayerXPs, Play.Get<LevelManager>().CurrLevel, Play.Get<NinjaStarManager>().PlayerNinjaStars,
            Ids = string.Join(",", coins.CoinPurchaseIDs), Missions = string.Join(",", Play.Get<MissionsManager>().MissionCompletedIds), Play.Get<Character>().CharBodyType });
        Assert.Equal(ArenaSettingManager.Arena.alleyWay, Play.Get<ArenaSettingManager>().CurrentArena);
        Assert.NotNull(GameObject.Find("Alley-3(Clone)"));
        Assert.Equal(1, Play.Get<MissionsManager>().WinRound);
        Assert.False(Play.Get<AudioManager>().SFXEnabled);
        Assert.False(Play.Get<MusicManager>().MFXEnabled);
    }
}
