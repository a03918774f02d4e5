/*
 * Takes the game from its start scene through a given-up round to the main menu by pressing named
 * buttons. Then it checks what the menu does: the rate-us panel, the analytics line for the
 * finished round and the keyboard preference. Each test starts the engine again with Play.Start,
 * so the tests share only the engine collection's one-at-a-time order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class MenuTests
{
    static void GiveUpAndGoToTheMenu()
    {
        Play.StartRound();
        Play.Run("press NinjasUI.giveUpButtonPressed", "press NinjasUI.confirmGiveUpButtonPressed", "press NinjasUI.MainMenuButtonPressed");
    }

    [Fact]
    public void BackAtTheMenuTheRateUsPanelAsksUntilTheGameIsRated()
    {
        Play.Start();
        GiveUpAndGoToTheMenu();
        Assert.NotNull(GameObject.Find("NinjasUICanvas/RateUs/panel"));
        Play.Run("press RateUsPanel.RateUsButton", "press RateUsPanel.ClosePanelButton");
        Assert.Equal(RateUsPanel.ratedYes, PlayerPrefs.GetString(RateUsPanel.ratedKey));
        // Starting again on the same data folder reads back the stored rating, so the panel no
        // longer appears at the menu.
        Play.Start(Application.persistentDataPath);
        GiveUpAndGoToTheMenu();
        Assert.Null(GameObject.Find("NinjasUICanvas/RateUs/panel"));
    }

    [Fact]
    public void EachRoundEndIsSentToAnalytics()
    {
        Play.Start();
        GiveUpAndGoToTheMenu();
        Assert.Contains(Play.Log, line => line.StartsWith("Analytics :: RoundFinished roundWon?=False"));
    }

    [Fact]
    public void WithTheKeyboardPreferenceOffTheOnScreenKeyboardStaysHidden()
    {
        Play.Start();
        Play.Run("press OnScreenKeyboard.KeyboardMenuButton", "press NinjasUI.fightButtonPressed", "press SelectedWordListButton.WordListSelected");
        Assert.Equal("Off", GameObject.Find("KeyboardPrefText").GetComponent<Text>().text);
        Assert.Null(GameObject.Find("KeyboardLandscape"));
    }
}
