/*
 * Plays three given-up rounds, and the next list pick ends as a loss with a trial-completed log
 * line. A payment reported through the native hook then adds at least 10000 coins and puts the
 * game back in play.
 */
using System.Runtime.InteropServices;
using Xunit;

[Collection("engine")]
public class TrialTests
{
    // the SDK stand-in's own hook: the store reports a payment (the game never calls it)
    [DllImport("selnetra")] static extern void selnetra_stub_set_payment(int id, int result);

    [Fact]
    public void AfterThreeRoundsPlayStaysLockedUntilTheUnlockIsPaid()
    {
        Play.Start();
        Play.Run("press NinjasUI.fightButtonPressed");
        // Each pass picks a list, gives up and starts again, so the pick after the loop follows
        // three finished rounds.
        for (int i = 0; i < 3; i++)
            Play.Run("press SelectedWordListButton.WordListSelected", "press NinjasUI.giveUpButtonPressed", "press NinjasUI.confirmGiveUpButtonPressed", "press NinjasUI.StartGame");
        Play.Run("press SelectedWordListButton.WordListSelected", "seconds 2");
        Assert.Contains("TnB trial completed!", Play.Log);
        Assert.Equal(GameLoop.eGameState.GameOverLose, Play.State);

        int coins = Play.Get<CoinsManager>().PlayerCoins;
        selnetra_stub_set_payment(1, 1);
        Play.Run("seconds 2");
        Assert.True(Play.Get<CoinsManager>().PlayerCoins >= coins + 10000);
        Assert.Equal(GameLoop.eGameState.GameLoop, Play.State);
    }
}
