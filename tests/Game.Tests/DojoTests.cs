using System.Linq;
using UnityEngine;
using Xunit;
using static UpgradesManager;

[Collection("engine")]
public class DojoTests
{
    static UpgradeButton UpgradeButtonOf(Upgrade upgrade) { return Object.FindObjectsOfType<UpgradeButton>().First(b => b.UpgradeType == upgrade); }

    [Fact]
    public void UpgradeButtonsShowTheActiveOneThenOwnedThenLockedByLevelThenForSale()
    {
        Play.Start();
        Play.Get<LevelManager>().CurrLevel = 5;
        Play.Get<CoinsManager>().CoinPurchaseIDs.Add("1_upgrade_powerup2");
        Play.Get<UpgradesManager>().ActiveUpgrade = Upgrade.PowerUp4;
        Play.Run("press NinjasUI.dojoButtonPressed", "press NinjasUI.UpgradeButtonPressed");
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
        GameObject dojo = GameObject.Find("arena_dojo(Clone)");
        Play.Run("press ArenaButton.0.LoadArena");
        Assert.Same(dojo, GameObject.Find("arena_dojo(Clone)"));
        Play.Run("press ArenaButton.1.LoadArena");
        Assert.Null(GameObject.Find("arena_dojo(Clone)"));
        Assert.NotNull(GameObject.Find("zen_garden(Clone)"));
        Assert.Equal(ArenaSettingManager.Arena.zenGarden, Play.Get<ArenaSettingManager>().CurrentArena);
    }
}
