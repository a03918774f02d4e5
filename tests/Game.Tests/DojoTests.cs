/*
 * Checks the dojo store end to end: buying characters, accessories, upgrades, star packs and
 * arenas, and what each purchase changes in a round. Every test begins with Play.Start, sets the
 * manager fields it needs directly, then drives the menus with Play.Run command strings such as
 * "press Class.Method" and "click Button.Index". Persistence is checked by calling Play.Start
 * again with Application.persistentDataPath and reading the same manager. The class sits in the
 * "engine" collection, so xUnit never runs it in parallel with other tests of that collection,
 * which matters because the engine stubs keep their state in static fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static CharacterManager;
using static UpgradesManager;

[Collection("engine")]
public class DojoTests
{
    /// <summary>A start with coins and a level already earned.</summary>
    static void StartWith(int coins, int level)
    {
        // Coins and level are set after the start and before the dojo opens, so the dojo screen
        // comes up with these values already in place.
        Play.Start();
        Play.Get<CoinsManager>().PlayerCoins = coins;
        Play.Get<LevelManager>().CurrLevel = level;
        Play.Run("press NinjasUI.dojoButtonPressed");
    }

    /// <summary>
    /// Found by character type rather than position; First throws if no CharacterButton for
    /// WrestlerMale01 is active, since FindObjectsOfType skips inactive objects.
    /// </summary>
    static CharacterButton Wrestler { get { return Object.FindObjectsOfType<CharacterButton>().First(b => b.CharType == CharacterType.WrestlerMale01); } }

    /// <summary>
    /// A purchase takes two steps: the click on the item brings up the purchase panel (a locked
    /// item leaves PurchasePanel absent, as a test below checks), then the coin button confirms it.
    /// </summary>
    static void Buy(string button) { Play.Run("click " + button, "press PurchaseSelection.CoinPurchaseButton"); }

    [Fact]
    public void BuyingACharacterTakesItsCoinsRecordsItCompletesTheStoreMissionAndSaves()
    {
        StartWith(1000, 1);
        Play.Run("press NinjasUI.CharacterSelectionButtonPressed");
        Buy("CharacterButton.2");
        // From 1000 coins, buying the wrestler adds 500 to the dojo spend counter.
        Assert.Equal(500, Play.Get<CoinsManager>().CoinsUsedDojo);
        Assert.Contains("2_char_wrestlermale01", Play.Get<CoinsManager>().CoinPurchaseIDs);
        Assert.Equal(CharacterButtonUIState.Purchased, Wrestler.characterButtonState);
        // Transform.Find gives null if the child is renamed, so this line would then throw
        // NullReferenceException rather than fail the assert.
        Assert.False(Wrestler.transform.Find("buyButton").gameObject.activeSelf);
        Assert.Contains("mission_8", Play.Get<MissionsManager>().MissionCompletedIds);
        // Starting again over the same data folder must reload the purchase ID, which shows it was
        // saved and not only held in memory.
        Play.Start(Application.persistentDataPath);
        Assert.Contains("2_char_wrestlermale01", Play.Get<CoinsManager>().CoinPurchaseIDs);
    }

    [Fact]
    public void WithoutEnoughCoinsNothingIsTakenAndTheInsufficientFundsPanelShows()
    {
        StartWith(100, 1);
        Play.Run("press NinjasUI.CharacterSelectionButtonPressed");
        Buy("CharacterButton.2");
        // 100 coins is below the 500 the wrestler took in the first test, so the balance must stay
        // at 100 and no ID may be recorded.
        Assert.Equal(100, Play.Get<CoinsManager>().PlayerCoins);
        Assert.Empty(Play.Get<CoinsManager>().CoinPurchaseIDs);
        Assert.Equal("Not Enough Coins", GameObject.Find("TitleText").GetComponent<Text>().text);
    }

    [Fact]
    public void AnItemAboveThePlayersLevelCannotBeBought()
    {
        // Level 1 was enough to buy the wrestler above; at level 0 the button stays locked and the
        // click opens no purchase panel.
        StartWith(1000, 0);
        Play.Run("press NinjasUI.CharacterSelectionButtonPressed", "click CharacterButton.2");
        Assert.Equal(CharacterButtonUIState.Locked, Wrestler.characterButtonState);
        Assert.Null(GameObject.Find("PurchasePanel"));
    }

    [Fact]
    public void AStarPackAddsItsStarsAndTheDoublerIsKeptAcrossStarts()
    {
        StartWith(5000, 0);
        Play.Run("press NinjasUI.GetNinjaStarsButtonPressed");
        // NinjaStarButton.1 must add 5 stars and NinjaStarButton.0 must turn the doubler on; 5000
        // coins covers both.
        Play.Run("press NinjaStarButton.1.PurchaseNinjaStarsPack", "press PurchaseSelection.CoinPurchaseButton");
        Assert.Equal(5, Play.Get<NinjaStarManager>().PlayerNinjaStars);
        Play.Run("press NinjaStarButton.0.PurchaseNinjaStarsPack", "press PurchaseSelection.CoinPurchaseButton");
        Assert.True(Play.Get<NinjaStarManager>().NinjaStarDoubler);
        Play.Start(Application.persistentDataPath);
        Assert.True(Play.Get<NinjaStarManager>().NinjaStarDoubler);
    }

    [Fact]
    public void WithTheDoublerARoundsStarRewardIsCreditedAsShown()
    {
        Play.Start();
        Play.Get<NinjaStarManager>().NinjaStarDoubler = true;
        Play.StartRound();
        Play.WinRound();
        // The expected reward is one star per five defeated ninjas, doubled, with integer
        // division: 12 defeated gives 12 / 5 = 2, times 2 = 4.
        int stars = 2 * (Play.Get<MissionsManager>().DefeatedNinjas / 5);
        // Since the reward is even, more than 2 means at least 4, that is at least 10 defeats;
        // this rules out a round whose reward is 0 or 2.
        Assert.True(stars > 2);
        Assert.Equal(stars.ToString(), GameObject.Find("starsText").GetComponent<Text>().text);
        Assert.Equal(stars, Play.Get<NinjaStarManager>().PlayerNinjaStars);
    }

    [Fact]
    public void AnOwnedCharacterIsEquippedAndKeptAcrossStarts()
    {
        StartWith(1000, 1);
        Play.Run("press NinjasUI.CharacterSelectionButtonPressed");
        Buy("CharacterButton.2");
        // A click on a character that is already owned equips it instead of opening another
        // purchase.
        Play.Run("click CharacterButton.2");
        Assert.Equal(CharacterType.WrestlerMale01, Play.Get<Character>().CharBodyType);
        Assert.Equal(CharacterButtonUIState.Active, Wrestler.characterButtonState);
        Play.Start(Application.persistentDataPath);
        Assert.Equal(CharacterType.WrestlerMale01, Play.Get<Character>().CharBodyType);
    }

    [Fact]
    public void AccessoriesTakeOneFaceAndOneHeadSlotOrBothAndResetRemovesThem()
    {
        StartWith(5000, 15);
        Play.Run("press NinjasUI.CharacterSelectionButtonPressed", "press NinjasUI.AccessorySelectButtonPressed");
        // 5000 coins and level 15 leave room for all three accessories.
        foreach (int i in new[] { 1, 2, 12 }) Buy("AccessoryButton." + i);
        Assert.False(Object.FindObjectsOfType<AccessoryButton>()[1].transform.Find("buyButton").gameObject.activeSelf);
        Play.Run("click AccessoryButton.1", "click AccessoryButton.2");
        Character character = Play.Get<Character>();
        Assert.Equal(AcccessoryType.TopHat, character.CharHeadAccType);
        Assert.Equal(AcccessoryType.Aviators, character.CharFaceAccType);
        // TopHat and Aviators sit in separate slots and coexist; LaserEyes takes both, so
        // equipping it must set each single slot back to None.
        Play.Run("click AccessoryButton.12");
        Assert.Equal(AcccessoryType.LaserEyes, character.CharBothAccType);
        Assert.Equal(AcccessoryType.None, character.CharHeadAccType);
        Assert.Equal(AcccessoryType.None, character.CharFaceAccType);
        Play.Run("press NinjasUI.AccessoryResetButton");
        Assert.Equal(AcccessoryType.None, character.CharBothAccType);
    }

    [Fact]
    public void AnOwnedUpgradeIsMadeActiveAndFiveHeartsStartTheRound()
    {
        StartWith(5000, 15);
        Play.Run("press NinjasUI.UpgradeButtonPressed");
        Buy("UpgradeButton.2");
        Play.Run("click UpgradeButton.2");
        Assert.Equal(Upgrade.PowerUp3, Play.Get<UpgradesManager>().ActiveUpgrade);
        // Both back buttons are pressed so the round starts from the main menu, as a round begun
        // outside the dojo would.
        Play.Run("press NinjasUI.BackDojoMenuButtonPressed", "press NinjasUI.MainMenuButtonPressed");
        Play.StartRound();
        Assert.Equal(Player.MAX_HEARTS_POWERUP3, Play.Get<Player>().PlayerHealth);
    }

    [Fact]
    public void WithStarSaverALostRoundGivesAStarBack()
    {
        Play.Start();
        Play.Get<UpgradesManager>().ActiveUpgrade = Upgrade.PowerUp2;
        Play.StartRound();
        // Sixty seconds pass with nothing typed, which must end the round as GameOverLose; the
        // player starts this test with no stars, so the one star has to come from PowerUp2.
        Play.Run("seconds 60");
        Assert.Equal(GameLoop.eGameState.GameOverLose, Play.State);
        Assert.Equal(1, Play.Get<NinjaStarManager>().PlayerNinjaStars);
    }

    [Fact]
    public void WithDoubleXpAnXpDropGivesTen()
    {
        Play.Start();
        Play.Get<UpgradesManager>().ActiveUpgrade = Upgrade.PowerUp4;
        Play.StartRound();
        // Types the current target and waits two seconds for its XP drop; with PowerUp4 active the
        // total must be exactly 10.
        Play.Run("type " + Play.Target, "seconds 2");
        Assert.Equal(10, Play.Get<XpManager>().PlayerXPs);
    }

    /// <summary>
    /// First throws if no UpgradeButton of that type is active, so the upgrade screen must be open
    /// when this is called.
    /// </summary>
    static UpgradeButton UpgradeButtonOf(Upgrade upgrade) { return Object.FindObjectsOfType<UpgradeButton>().First(b => b.UpgradeType == upgrade); }

    [Fact]
    public void UpgradeButtonsShowTheActiveOneThenOwnedThenLockedByLevelThenForSale()
    {
        Play.Start();
        Play.Get<LevelManager>().CurrLevel = 5;
        // Adding the ID directly marks PowerUp2 as owned without going through the store.
        Play.Get<CoinsManager>().CoinPurchaseIDs.Add("1_upgrade_powerup2");
        Play.Get<UpgradesManager>().ActiveUpgrade = Upgrade.PowerUp4;
        Play.Run("press NinjasUI.dojoButtonPressed", "press NinjasUI.UpgradeButtonPressed");
        // Each upgrade shows a different state: PowerUp4 is active, PowerUp2 owned, PowerUp3
        // locked at level 5 and PowerUp1 for sale.
        Assert.Equal(UpgradeButtonUIState.Unpurchased, UpgradeButtonOf(Upgrade.PowerUp1).ButtonState);
        Assert.Equal(UpgradeButtonUIState.Purchased, UpgradeButtonOf(Upgrade.PowerUp2).ButtonState);
        Assert.Equal(UpgradeButtonUIState.Locked, UpgradeButtonOf(Upgrade.PowerUp3).ButtonState);
        Assert.Equal(UpgradeButtonUIState.Active, UpgradeButtonOf(Upgrade.PowerUp4).ButtonState);
    }

    [Fact]
    public void ChoosingTheCurrentArenaLoadsNothingAndAnOwnedOneReplacesIt()
    {
        Play.Start();
        Play.Get<CoinsManager>().CoinPurchaseIDs.Add("1_arena_zengarden");
        Play.Run("press NinjasUI.dojoButtonPressed", "press NinjasUI.ArenaSelectionButtonPressed");
        // Kept so that Assert.Same can show that pressing the current arena's button left this
        // very object in place rather than a fresh clone with the same name.
        GameObject dojo = GameObject.Find("arena_dojo(Clone)");
        Play.Run("press ArenaButton.0.LoadArena");
        Assert.Same(dojo, GameObject.Find("arena_dojo(Clone)"));
        // The zen garden ID was added above, so this arena is owned and loading it must remove the
        // dojo clone and bring in zen_garden.
        Play.Run("press ArenaButton.1.LoadArena");
        Assert.Null(GameObject.Find("arena_dojo(Clone)"));
        Assert.NotNull(GameObject.Find("zen_garden(Clone)"));
        Assert.Equal(ArenaSettingManager.Arena.zenGarden, Play.Get<ArenaSettingManager>().CurrentArena);
    }
}
