/*
 * Keeps three running XP totals. PlayerXPs is progress toward the next level, and XPEarned and
 * TotalXP only accumulate. Pickup, achievement and debug XP are added only while LevelManager's
 * current level is below MAX_LEVEL. Pickups also refresh NinjasUI's XP text, and both pickups and
 * debug XP ask LevelManager whether to level up. ResetXPLevel carries any XP beyond the level
 * threshold into the next level.
 */
using UnityEngine;

public class XpManager : MonoBehaviour
{
    [Header("Managers")]
    [SerializeField] private NinjasUI ninjasUI;
    [SerializeField] private LevelManager levelManager;
    [SerializeField] private GameObject characterHolder;

    private int xps;
    private float totalXP;
    private float xpEarned;
    private float despawnTime = 1.5f;
    
    public int PlayerXPs 
    { 
        get { return xps; } 
        set { xps = value; }
    }

    public float TotalXP
    {
        get { return totalXP; }
        set { totalXP = value; }
    }

    public float XPEarned
    {
        get { return xpEarned; }
        set { xpEarned = value; }
    }

    private void Start()
    {

    }

    /// <summary>
    /// Refreshes the XP text before the level check, so the text shows the total that includes this
    /// pickup.
    /// </summary>
    public void AddPickupXp(int _xpNum)
    {
        if (levelManager.CurrLevel < LevelManager.MAX_LEVEL)
        {
            PlayerXPs += _xpNum;
            XPEarned += _xpNum;
            TotalXP += _xpNum;

            ninjasUI.UpdateXpText();

            if (levelManager.CheckXPLevel())
            {
                levelManager.UpdateLevel();
            }
        }
    }

    /// <summary>
    /// For example, 130 XP against a threshold of 100 leaves 30; exactly 100 falls to the else
    /// branch and leaves 0.
    /// </summary>
    public void ResetXPLevel(int xpToNxtLevel)
    {
        if(PlayerXPs > xpToNxtLevel)
        {
            PlayerXPs = PlayerXPs - xpToNxtLevel;
        }
        else
        {
            PlayerXPs = 0;
        }
    }
    
    /// <summary>
    /// Adds only to PlayerXPs, leaving XPEarned, TotalXP and the XP text unchanged.
    /// </summary>
    public void DebugAddXp(int _xpNum)
    {
        if (levelManager.CurrLevel < LevelManager.MAX_LEVEL)
        {
            PlayerXPs += _xpNum;

            if (levelManager.CheckXPLevel())
            {
                levelManager.UpdateLevel();
            }
        }
    }

    /// <summary>
    /// Adds to all three totals but neither refreshes the XP text nor checks for a level-up.
    /// </summary>
    public void AddAchievementXp(int _xps)
    {
        if (levelManager.CurrLevel < LevelManager.MAX_LEVEL)
        {
            PlayerXPs += _xps;
            XPEarned += _xps;
            TotalXP += _xps;
            Debug.Log("XpManager :: adding XP to total from achievement unlock via google play");
        }
    }
}
