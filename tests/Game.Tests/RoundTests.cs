/*
 * Plays rounds in the start scene through Play. Each test starts afresh, StartRound picks a word
 * list and the physical keyboard, and Play.Target reads the selected ninja's word with its markup
 * stripped so it can be typed. "seconds" and "frames" advance time so that dashes, hits, coins and
 * timers play out before the counters, log lines and on-screen objects are checked.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class RoundTests
{
    static bool Active(string name) { return GameObject.Find(name) != null; }

    [Fact]
    public void TypingTheTargetWordDefeatsItsNinjaItsXpIsCollectedAndItsCoinOnlyWhenTapped()
    {
        Play.Start();
        Play.StartRound();
        // Four seconds let the dash and the hit finish. The 5 XP are counted, but coins stay at 0
        // because a coin only counts once it is pressed.
        Play.Run("type " + Play.Target, "seconds 4");
        Assert.Equal(1, Play.Get<GameLoop>().GetWordStreakInRound());
        Assert.Equal(0, Play.Get<CoinsManager>().PlayerCoins);
        Assert.Equal(5, Play.Get<XpManager>().PlayerXPs);
        Play.Run("type " + Play.Target, "seconds 1.5", "press Coin2(Clone).OnMouseDown");
        Assert.True(Play.Get<CoinsManager>().PlayerCoins > 0);
    }

    [Fact]
    public void AWrongLetterShowsTheMissedWordAndStartsItAgain()
    {
        Play.Start();
        Play.StartRound();
        string word = Play.Target;
        // "#" after two correct letters is the wrong letter, and the rest of the word typed after
        // it does not complete the word, so the streak stays 0.
        Play.Run("type " + word.Substring(0, 2) + "#", "type " + word.Substring(2));
        Assert.True(Play.TargetNinja.transform.Find("NinjaIncorrectWordLabel").gameObject.activeSelf);
        Assert.Equal(0, Play.Get<GameLoop>().GetWordStreakInRound());
        // a wrong letter before the next word's hit lands: the hit still drops a coin worth its coins
        Play.Run("seconds 2", "type " + Play.Target, "frames 2", "type #");
        Assert.Equal(0, Play.Get<GameLoop>().GetWordStreakInRound());
        Play.Run("seconds 1.5", "press Coin1(Clone).OnMouseDown");
        Assert.True(Play.Get<CoinsManager>().PlayerCoins > 0);
    }

    [Fact]
    public void AHitTakenWhileDashingDoesNotCutTheAttackShort()
    {
        Play.Start();
        Play.StartRound();
        // One frame in, the player is dashing when TakeDamage 1 is pressed. One heart is lost, yet
        // the attack still lands, as its 5 XP show.
        Play.Run("type " + Play.Target, "frames 1", "press Player.TakeDamage 1", "seconds 2");
        Assert.Equal(Player.MAX_HEARTS - 1, Play.Get<Player>().PlayerHealth);
        Assert.Equal(5, Play.Get<XpManager>().PlayerXPs);
    }

    [Fact]
    public void KeysTypedAsTheNextRoundStartsMeetNoWordOfTheLastRound()
    {
        Play.Start();
        Play.StartRound();
        Play.Run("type " + Play.Target.Substring(0, 1), "press NinjasUI.giveUpButtonPressed", "press NinjasUI.confirmGiveUpButtonPressed");
        // "#" is typed right after the new round starts. The round must log no exception and still
        // score its next word.
        Play.Run("press NinjasUI.StartGame", "press SelectedWordListButton.WordListSelected", "press OnScreenKeyboard.ToggleKeyboardButton", "type #");
        Play.Run("seconds 1");
        Play.Run("type " + Play.Target, "seconds 1");
        Assert.DoesNotContain(Play.Log, line => line.Contains("Exception"));
        Assert.Equal(1, Play.Get<GameLoop>().GetWordStreakInRound());
    }

    [Fact]
    public void TheOnScreenKeysTypeTheWord()
    {
        Play.Start();
        Play.Run("press NinjasUI.fightButtonPressed", "press SelectedWordListButton.WordListSelected", "seconds 0.5");
        // The keyboard is never toggled here, so each letter goes through its on-screen Key_
        // button.
        foreach (char c in Play.Target) Play.Run("press Key_" + c + ".ProcessInput");
        Play.Run("seconds 1");
        Assert.Equal(1, Play.Get<GameLoop>().GetWordStreakInRound());
    }

    [Fact]
    public void TheChosenWordListDealsItsWordsAndCountsThePlay()
    {
        Play.Start();
        Play.StartRound(1);
        Assert.Equal("1_wordlist_popculture", Play.Get<WordListsManager>().ChosenCategory);
        // The dealt word has to be a line of the small pop-culture list file, and choosing that
        // list counts one use.
        Assert.Contains(Play.Target, File.ReadAllLines(Path.Combine(Resources.Folder, "WordLists/1_wordlist_popculture_small.txt")));
        Assert.Equal(1, Play.Get<WordListsManager>().PopCulture_TimesUsed);
    }

    [Fact]
    public void TimeUpIsAWinWithRewardsThenTheEndScreenTheSaveAndTheNextRound()
    {
        Play.Start();
        Play.StartRound();
        Play.WinRound();
        Assert.Equal(GameLoop.eGameState.GameOverWin, Play.State);
        Assert.Equal(1, Play.Get<MissionsManager>().WinRound);
        // With only correct words typed, accuracy reads 100%, and the save file already exists
        // when the win is shown.
        Assert.Equal("100%", GameObject.Find("accurracyText").GetComponent<Text>().text);
        Assert.NotEqual("", GameObject.Find("coinsText").GetComponent<Text>().text);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ninjaSaveGameFile.dat")));

        Play.Run("press NinjasUI.RewardstoEndGameScreen");
        Assert.True(Active("WinTitle"));
        Play.Run("press NinjasUI.StartGame");
        Assert.True(Active("SelectWordListPanel"));
    }

    [Fact]
    public void NinjasLeftAloneTakeTheHeartsAndTheRoundIsLostThenTheMainMenu()
    {
        Play.Start();
        Play.StartRound();
        Play.Run("seconds 60");
        Assert.Equal(GameLoop.eGameState.GameOverLose, Play.State);
        // each ninja goes in a puff of smoke after its attack, and none flies away
        Assert.Contains(Play.Log, line => line.Contains("SMOKE POOF"));
        Assert.DoesNotContain(Play.Log, line => line.EndsWith("is flying away"));
        Assert.Equal(1, Play.Get<MissionsManager>().LoseRound);
        Assert.True(Active("LoseTitle"));
        Play.Run("press NinjasUI.MainMenuButtonPressed");
        Assert.True(Active("MainMenuPanel"));
    }

    [Fact]
    public void EnoughWordsLevelThePlayerUpWithTheLevelPanelAndItsRewardCoins()
    {
        Play.Start();
        Play.StartRound();
        while (Play.Get<LevelManager>().CurrLevel == 0) Play.Run("type " + Play.Target, "seconds 2");
        Assert.Equal("1", GameObject.Find("levelText").GetComponent<Text>().text);
        Assert.True(Play.Get<CoinsManager>().PlayerCoins >= 1000);
        Assert.True(Play.Get<GameLoop>().Pause);
    }

    [Fact]
    public void SwitchingTargetMovesToTheOtherNinja()
    {
        Play.Start();
        Play.StartRound();
        Play.Run("seconds 2.5");
        string first = Play.TargetNinja.name;
        Play.Run("press GameLoop.SwitchOpponentButton");
        Assert.NotEqual(first, Play.TargetNinja.name);
    }

    [Fact]
    public void ANinjaStarTrapsTheTargetNinja()
    {
        Play.Start();
        Play.Get<NinjaStarManager>().PlayerNinjaStars = 1;
        Play.StartRound();
        // The star count was set to 1 before the round, so using the star leaves 0 and puts a Trap
        // in the scene.
        Play.Run("seconds 2", "press NinjasUI.useNinjaStarButtonPressed", "frames 2");
        Assert.Equal(0, Play.Get<NinjaStarManager>().PlayerNinjaStars);
        Assert.NotNull(Play.Get<Trap>());
    }

    [Fact]
    public void GivingUpEndsTheRoundAsGivenUp()
    {
        Play.Start();
        Play.StartRound();
        Play.Run("press NinjasUI.giveUpButtonPressed", "press NinjasUI.confirmGiveUpButtonPressed");
        Assert.Equal(GameLoop.eGameState.GameOverLose, Play.State);
        Assert.Equal(1, Play.Get<MissionsManager>().GivenUpRounds);
        // The state is GameOverLose, yet giving up is counted among given-up rounds and not among
        // lost ones.
        Assert.Equal(0, Play.Get<MissionsManager>().LoseRound);
    }

    [Fact]
    public void PauseStopsTheClockAndContinueStartsItAgain()
    {
        Play.Start();
        Play.StartRound();
        Text timer = GameObject.Find("roundTimerUI").GetComponent<Text>();
        Play.Run("press NinjasUI.UpdateGamePaused");
        string paused = timer.text;
        Play.Run("seconds 2");
        // While paused, two seconds pass with the timer text unchanged; one second after Continue,
        // the text has moved.
        Assert.Equal(paused, timer.text);
        Play.Run("press NinjasUI.UpdateGameContinue", "seconds 1");
        Assert.NotEqual(paused, timer.text);
    }
}
