/*
 * Exercises the older scene instead of the start scene. Start resets the engine and the stats,
 * seeds Random with 1 so random draws repeat from run to run, loads the scene and lets the main
 * menu's button create the player. Label finds the enabled word label that carries no markup,
 * which is the word that can be typed now. Active tests whether a named object exists. The tests
 * press buttons, type words and advance time, then check stats, labels and the player.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class OlderSceneTests
{
    /// <summary>The second start: the older scene, its player made by the main menu's button.</summary>
    static void Start()
    {
        Engine.Reset();
        // Stats is read through static members, so clearing it keeps counts from an earlier test
        // out of these asserts.
        Stats.Clear();
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        SceneManager.LoadScene(Scenes.OlderSceneName);
        Play.Run("frames 2", "press FightManager.InitPlayerFromMainMenu");
    }

    static CharacterScript Player { get { return FightManager.GetInstance().player; } }
    static bool Active(string name) { return GameObject.Find(name) != null; }

    /// <summary>The word over a ninja that can be typed now, if any.</summary>
    static Text Label() { return Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.name.StartsWith("word") && t.enabled && !t.text.Contains("<")); }
    /// <summary>
    /// Returns null when no label can be typed, and "type " + null is just "type ", so a test would
    /// then type nothing rather than throw.
    /// </summary>
    static string Word() { return Label()?.text.ToLowerInvariant(); }

    [Fact]
    public void ATypedWordDashesAndKnocksTheNinjaOutAndItsCoinsArePickedUp()
    {
        Start();
        Play.Run("press MainGameScreen.FightButtonPressed", "seconds 4");
        Play.Run("type " + Word(), "seconds 2");
        Assert.Equal(1, Stats.TotalNinjasDefeated);
        Play.Run("press Pickupable.OnMouseOver");
        Assert.Equal("1", GameObject.Find("coinsLabel").GetComponent<Text>().text);
    }

    [Fact]
    public void TypingEachWordAsItComesKnocksTheNinjasOutInTurnAndWinsOnTimeWithHeartsLeft()
    {
        Start();
        Play.Run("press MainGameScreen.FightButtonPressed", "seconds 3");
        int hearts = 0;
        while (!Active("endGameGui"))
        {
            // Hearts are counted on each pass before typing, so after the loop the value is the
            // last count seen while the round was still on.
            hearts = Object.FindObjectsOfType<Image>().Count(i => i.name.StartsWith("hearts") && i.enabled);
            Text label = Label();
            // No word can be typed yet, so the loop waits half a second and looks again.
            if (label == null) { Play.Run("seconds 0.5"); continue; }
            int defeated = Stats.TotalNinjasDefeated;
            Play.Run("type " + label.text.ToLowerInvariant(), "seconds 2");
            // The word that ends the round is not checked for its knock-out, because the end
            // screen is already up.
            if (Active("endGameGui")) break;
            // the dash reaches the ninja, the hit knocks it out and its word goes
            Assert.Equal(defeated + 1, Stats.TotalNinjasDefeated);
            Assert.False(label.enabled);
        }
        Assert.True(Stats.TotalNinjasDefeated >= 5);
        Assert.True(hearts > 0);
        Assert.True(Active("winGroup"));
        Assert.False(Active("loseGroup"));
    }

    [Fact]
    public void NinjasLeftAloneTakeTheHeartsTheRoundIsLostAndLeavingEndsTheRound()
    {
        Start();
        // In this seeded run, forty seconds with no typing are enough for the ninjas to take every
        // heart.
        Play.Run("press MainGameScreen.FightButtonPressed", "seconds 40");
        Assert.True(Active("loseGroup"));
        Assert.DoesNotContain(Object.FindObjectsOfType<Image>(), i => i.name.StartsWith("hearts") && i.enabled);
        Play.Run("press NinjasScriptDEPRECATED.ExitNinjaGame", "seconds 3");
        Assert.False(Active("endGameGui"));
        Assert.False(Active("GameMode_NinjaGame"));
    }

    [Fact]
    public void WordsTypedInTheChatInputMakeThePlayerAttack()
    {
        Start();
        Play.Run("press UIInput.OnSelect true", "type one two three four five six seven eight nine ten eleven twelve ");
        Assert.True(Player.IsAttacking());
    }

    [Fact]
    public void TheDojoCarouselShowsTheHoveredFighterOnThePlayer()
    {
        Start();
        Play.Run("press MainGameScreen.ChangeGameMode GM_Dojo", "frames 2", "press DojoGameMode.ShowScreen Character", "frames 2");
        // the player walks to the dojo's spot in a quarter of a second
        Vector3 spot = new Vector3(1.7f, 0, 1);
        // Two frames after the screen opens, the player is still more than 0.1 from the spot, so
        // the check below shows a move and not a starting position.
        Assert.True((Player.pos - spot).magnitude > 0.1f);
        CardController carousel = GameObject.Find("characterCardController").GetComponent<CardController>();
        // a press on the other side while the carousel turns is ignored
        Play.Run("press CharacterCard.1.OnPress", "frames 1", "press CharacterCard." + (carousel.Cards.Count - 1) + ".OnPress", "seconds 2");
        Assert.True((Player.pos - spot).magnitude < 0.01f);
        Assert.Equal(1, carousel.HoveredCardIndex);
        Assert.Equal(((CharacterCard)carousel.HoveredCard).AvatarType, Player.GetBodyType());
    }

    [Fact]
    public void TheProfilePageShowsTheRoundsStats()
    {
        Start();
        Play.Run("press MainGameScreen.FightButtonPressed", "seconds 4");
        Play.Run("type " + Word(), "seconds 2", "press MainGameScreen.ChangeGameMode GM_Dojo", "frames 2", "press DojoGameMode.ShowScreen Profile");
        // After the one word typed, both of these profile rows read "1".
        Assert.Equal("1", GameObject.Find("statLabels0").GetComponent<Text>().text);
        Assert.Equal("1", GameObject.Find("statLabels3").GetComponent<Text>().text);
        // back goes to the menu and keeps the stats
        Play.Run("press ProfileScreen.BackDojoMenuButtonPressed");
        Assert.True(Active("MainMenu"));
        Assert.Equal(1, Stats.TotalNinjasDefeated);
    }

    [Fact]
    public void TheScrollButtonMovesTheNguiList()
    {
        Start();
        Transform list = GameObject.Find("ScrollList").transform;
        float before = list.localPosition.y;
        Play.Run("press ScrollDown.OnClick", "press WordButtonScript.OnClick");
        Assert.NotEqual(before, list.localPosition.y);
    }
}
