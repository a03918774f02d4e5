/*
 * Holds one player's profile: avatar choices, unlock lists, arena, and coin and power-up balances.
 * The balance setters clamp negatives to zero. Each Add and Remove method calls SendInfo, which
 * sets shouldSendInfo. CancelSend clears that flag and resets sendTimer, while sendDelay stays
 * public for whatever reads the flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfo
{
    /// <summary>
    /// Values count up from 0 in declaration order, so reordering the names changes each one's
    /// number.
    /// </summary>
    public enum Upgrade
    {
        DefenseBreak = 0,
        SpringingTheTrap,
        EveryGameImShuffling,
        SecondChance,
        SlowerLaterns,
        NinjaResilience,
        StarPower,
        CoinMagnet,
        BiggerSelection,
    }

    private const int MAX_NINJA_STARS = 99;

    public string username;
    public int m_iAvatarType;
    public int m_iAccessoryType;
    public List<int> UnlockedCharacter { get; set; }
    public List<int> UnlockedAccessory { get; set; }
    public List<int> UnlockedArenas { get; set; }
    public List<int> UnlockedUpgrades { get; set; }
    public List<int> UnlockedThemes { get; set; }
    public List<int> UnlockedAchievements { get; set; }
    public Texture m_tProfilePhoto;

    public int coins
    {
        get { return _coinsCurrency; }
        // Example: with coins at 10, RemoveCoins(15) stores 0, not -5.
        set { _coinsCurrency = value < 0 ? 0 : value; }
    }
    public int powerUps
    {
        get { return _powerUps; }
        set { _powerUps = value < 0 ? 0 : value; }
    }
    public int m_iArena = 1;
    public bool p_bNextDoubleCoins = false;
    public string userid;
    public string lastUpdate;
    public bool shouldSendInfo = false;
    public float sendDelay = 5f;
    public float sendTimer = 0f;

    private int _coinsCurrency = 0;
    private int _powerUps = 0;

    public PlayerInfo()
    {
        m_iAvatarType = 1;
        m_iAccessoryType = 0;
        p_bNextDoubleCoins = false;
        m_iArena = 1;
        p_bNextDoubleCoins = false;

        UnlockedCharacter = new List<int>();
        UnlockedAccessory = new List<int>();
        UnlockedArenas = new List<int>();
        UnlockedUpgrades = new List<int>();
        // Themes 0 through 4 start unlocked, and the other lists start empty.
        UnlockedThemes = new List<int>() { 0, 1, 2, 3, 4 };
        UnlockedAchievements = new List<int>();
    }

    public void SendInfo()
    {
        shouldSendInfo = true;
    }

    public void CancelSend()
    {
        shouldSendInfo = false;
        sendTimer = 0;
    }

    public void AddCoins(int p_iCoins)
    {
        Stats.CoinsCollected += p_iCoins;
        coins += p_iCoins;
        SendInfo();
    }

    public void RemoveCoins(int p_iCoins)
    {
        coins -= p_iCoins;
        SendInfo();
    }

    public void AddPowerUps(int p_iPowerUps)
    {
        // Stats records the full amount even when the cap below trims the balance: with 95 stars,
        // adding 10 records 10 but leaves 99.
        Stats.PowerUpsCollected += p_iPowerUps;
        powerUps += p_iPowerUps;
        if (powerUps > MAX_NINJA_STARS)
        {
            powerUps = MAX_NINJA_STARS;
        }
        SendInfo();
    }

    public void RemovePowerUps(int p_iPowerUps)
    {
        powerUps -= p_iPowerUps;
        SendInfo();
    }
}
