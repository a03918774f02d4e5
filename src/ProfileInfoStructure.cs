/*
 * Plain data holders: an achievement's text fields, and one XP level with its threshold, message,
 * action and reward and unlock lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementInfo
{
    public string name;
    public string description;
    public string type;

    public AchievementInfo()
    {

    }
}
public class XPLevelInfo
{
    public uint level;
    public uint xpToAdvance;
    public string message = string.Empty;
    public string action = string.Empty;
    public List<string> rewards;
    public List<string> unlocks;
    public XPLevelInfo()
    {
        level = 0;
        xpToAdvance = 0;
        // The lists start empty rather than null, so entries can be added at once.
        rewards = new List<string>();
        unlocks = new List<string>();
    }
}
