/*
 * Keeps lifetime player statistics in static fields: plain counters behind change-checked
 * properties, per-theme counts in an array indexed by category, and per-word tallies in a
 * dictionary. Counter setters, UseTheme and Clear raise ShouldSendInfo. The code here never sets
 * it back to false and never reads SendTimer, so pacing sends by SendDelay falls to callers. Theme
 * and word data go in and out as text through ThemesBlob and WordsBlob. Setting either blob
 * replaces the held data instead of merging into it. Neither blob setter raises ShouldSendInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


/// <summary>
/// Per-word tallies stored in _wordStats and written out by WordsBlob as the three numbers after
/// the key.
/// </summary>
public class WordStat
{
    public int Uses { get; set; }
    public int Wins { get; set; }
    public int Loss { get; set; }
}

public class OpponentStat
{
    public int Wins { get; set; }
    public int Loss { get; set; }
}

/// <summary>
/// Lifetime statistics held in static fields. Each setter raises ShouldSendInfo only when the value
/// actually changes, so assigning the same value triggers no send.
/// </summary>
public static class Stats
{
    // How often Player should send its stats to update
    // this should match the SendDelay in UpdateProfile so that things
    // are not sent too often.
    public const float SendDelay = 2f;
    /// <summary>
    /// Backing field for SendTimer. The property adds no checks, so any value, including negatives,
    /// is stored as given.
    /// </summary>
    static float _sendTimer = 0f;
    public static float SendTimer
    {
        get { return _sendTimer; }
        set { _sendTimer = value; }
    }
    /// <summary>
    /// Raised by any counter change or UseTheme. Within Stats it is only ever assigned true.
    /// </summary>
    public static bool ShouldSendInfo { get; set; }

    /// <summary>
    /// One counter per category, indexed by enum value, so the categories must stay contiguous from
    /// zero.
    /// </summary>
    static int[] _themeFrequencies = new int[System.Enum.GetNames(typeof(WordManager.eCategories)).Length];
    public static string ThemesBlob
    {
        // Serialised as comma-separated counts in enum order, for example "3,0,5".
        get { return string.Join(",", _themeFrequencies.Select(x => x.ToString()).ToArray()); }
        set
        {
            // A null or empty blob zeroes every count instead of keeping the previous values.
            if (string.IsNullOrEmpty(value))
            {
                for (int i = 0; i < _themeFrequencies.Length; ++i)
                    _themeFrequencies[i] = 0;
            }
            else
            {
                // With three categories, "3,0,5" sets the counts to 3, 0 and 5 in enum order.
                string[] categoryFrequencies = value.Split(',');
                // The blob needs at least as many entries as there are categories or this throws;
                // extra entries are ignored, and non-numeric entries throw in int.Parse.
                for (int i = 0; i < _themeFrequencies.Length; ++i)
                {
                    _themeFrequencies[i] = int.Parse(categoryFrequencies[i]);
                }
            }
        }
    }

    public static string FavouriteTheme
    {
        get
        {
            // Only a strictly positive maximum names a favourite, so a player with no recorded
            // themes gets an empty string.
            int largest = _themeFrequencies.Max();
            if (largest > 0)
            {
                // On a tie, IndexOf picks the lowest category index.
                WordManager.eCategories category = (WordManager.eCategories)System.Array.IndexOf(_themeFrequencies, largest);
                // The array index is cast back to the enum, which depends on the zero-based,
                // contiguous mapping kept by UseTheme.
                return WordManager.CategoryToString(category);
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Keyed by the word string with the default comparer, so keys that differ only in case are
    /// separate entries.
    /// </summary>
    static Dictionary<string, WordStat> _wordStats = new Dictionary<string, WordStat>();
    public static string WordsBlob
    {
        get
        {
            // Each entry is "word:uses:wins:loss", joined by "|". For example, cat used twice with
            // one win and one loss gives "cat:2:1:1". Entry order follows dictionary enumeration.
            if (_wordStats.Count > 0)
                return string.Join("|", _wordStats.Select(x => x.Key + ":" + x.Value.Uses + ":" + x.Value.Wins + ":" + x.Value.Loss).ToArray());
            else
                return string.Empty;
        }
        set
        {
            // Cleared first, so assigning a blob replaces all word stats, and an empty blob leaves
            // none.
            _wordStats.Clear();
            if (!string.IsNullOrEmpty(value))
            {
                string[] stats = value.Split('|');
                foreach (string s in stats)
                {
                    string[] itemParts = s.Split(':');
                    // Each entry needs four parts or this throws; a repeated key keeps its last
                    // occurrence.
                    _wordStats[itemParts[0]] = new WordStat {
                        Uses = int.Parse(itemParts[1]),
                        Wins = int.Parse(itemParts[2]),
                        Loss = int.Parse(itemParts[3]),
                    };
                }
            }
        }
    }

    /// <summary>
    /// The backing fields of the ninja and mission counters are public. Writing one directly skips
    /// the change check, the log line and ShouldSendInfo.
    /// </summary>
    public static int _totalNinjaAttacks = 0;
    public static int TotalNinjaAttacks
    {
        get { return _totalNinjaAttacks; }
        set
        {
            // Assigning the current value is a no-op, so reapplying loaded values does not trigger
            // a send.
            if (_totalNinjaAttacks != value)
            {
                _totalNinjaAttacks = value;
                Debug.Log("Setting Stats.TotalNinjaAttacks = " + _totalNinjaAttacks);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _ninjaAttacksSurvived = 0;
    public static int NinjaAttacksSurvived
    {
        get { return _ninjaAttacksSurvived; }
        set
        {
            if (_ninjaAttacksSurvived != value)
            {
                _ninjaAttacksSurvived = value;
                Debug.Log("Setting Stats.NinjaAttacksSurvived = " + _ninjaAttacksSurvived);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _ninjasFlawless = 0;
    public static int NinjasFlawless
    {
        get { return _ninjasFlawless; }
        set
        {
            if (_ninjasFlawless != value)
            {
                _ninjasFlawless = value;
                Debug.Log("Setting Stats.NinjasFlawless = " + _ninjasFlawless);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _ninjasFinished = 0;
    public static int NinjasFinished
    {
        get { return _ninjasFinished; }
        set
        {
            if (_ninjasFinished != value)
            {
                _ninjasFinished = value;
                Debug.Log("Setting Stats.NinjasFinished = " + _ninjasFinished);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _ninjasLettersTyped = 0;
    public static int NinjasLettersTyped
    {
        get { return _ninjasLettersTyped; }
        set
        {
            if (_ninjasLettersTyped != value)
            {
                _ninjasLettersTyped = value;
                Debug.Log("Setting Stats.NinjasLettersTyped = " + _ninjasLettersTyped);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _ninjasLettersCorrect = 0;
    public static int NinjasLettersCorrect
    {
        get { return _ninjasLettersCorrect; }
        set
        {
            if (_ninjasLettersCorrect != value)
            {
                _ninjasLettersCorrect = value;
                Debug.Log("Setting Stats.NinjasLettersCorrect = " + _ninjasLettersCorrect);
                ShouldSendInfo = true;
            }
        }
    }

    /// <summary>
    /// Ratio of correct to typed letters, for example 45 correct out of 60 typed gives 0.75.
    /// </summary>
    public static float AccuracyRate
    {
        // Before any letter is typed this is 0/0, which gives NaN.
        get { return (float)NinjasLettersCorrect / (float)NinjasLettersTyped; }
    }

    public static int _totalNinjasDefeated = 0;
    public static int TotalNinjasDefeated
    {
        get { return _totalNinjasDefeated; }
        set
        {
            if (_totalNinjasDefeated != value)
            {
                _totalNinjasDefeated = value;
                Debug.Log("Setting Stats.TotalNinjasDefeated = " + _totalNinjasDefeated);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _totalCoinsCollectedInNinjas = 0;
    public static int TotalCoinsCollectedInNinjas
    {
        get { return _totalCoinsCollectedInNinjas; }
        set
        {
            if (_totalCoinsCollectedInNinjas != value)
            {
                _totalCoinsCollectedInNinjas = value;
                Debug.Log("Setting Stats.TotalCoinsCollectedInNinjas = " + _totalCoinsCollectedInNinjas);
                ShouldSendInfo = true;
            }
        }
    }

    /// <summary>
    /// Unlike the ninja counters, this backing field is private, so every write goes through the
    /// property and its change check.
    /// </summary>
    static int _coinsCollected = 0;
    public static int CoinsCollected
    {
        get { return _coinsCollected; }
        set
        {
            if (_coinsCollected != value)
            {
                _coinsCollected = value;
                Debug.Log("Setting Stats.CoinsCollected = " + _coinsCollected);
                ShouldSendInfo = true;
            }
        }
    }

    static int _powerUpsCollected = 0;
    public static int PowerUpsCollected
    {
        get { return _powerUpsCollected; }
        set
        {
            if (_powerUpsCollected != value)
            {
                _powerUpsCollected = value;
                Debug.Log("Setting Stats.PowerUpsCollected = " + _powerUpsCollected);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _missionsCompleted = 0;
    public static int MissionsCompleted
    {
        get { return _missionsCompleted; }
        set
        {
            if (_missionsCompleted != value)
            {
                _missionsCompleted = value;
                Debug.Log("Setting Stats.MissionsCompleted = " + _missionsCompleted);
                ShouldSendInfo = true;
            }
        }
    }

    public static int _missionsSkipped = 0;
    public static int MissionsSkipped
    {
        get { return _missionsSkipped; }
        set
        {
            if (_missionsSkipped != value)
            {
                _missionsSkipped = value;
                Debug.Log("Setting Stats.MissionsSkipped = " + _missionsSkipped);
                ShouldSendInfo = true;
            }
        }
    }

    /// <summary>
    /// FightData.CheckMessage increments this through the property for each trap word it finds in
    /// an incoming message, so every such hit raises ShouldSendInfo.
    /// </summary>
    public static int _trapWordsUsedByOpponent = 0;
    public static int TrapWordsUsedByOpponent
    {
        get { return _trapWordsUsedByOpponent; }
        set
        {
            if (_trapWordsUsedByOpponent != value)
            {
                _trapWordsUsedByOpponent = value;
                Debug.Log("Setting Stats.TrapWordsUsedByOpponent = " + _trapWordsUsedByOpponent);
                ShouldSendInfo = true;
            }
        }
    }

    /// <summary>
    /// Unlike the property setters, this raises ShouldSendInfo on every call, since each call
    /// changes a count.
    /// </summary>
    public static void UseTheme(WordManager.eCategories category)
    {
        // Counts by enum value; a category outside the array range throws.
        _themeFrequencies[(int)category] += 1;
        ShouldSendInfo = true;
    }

    /// <summary>
    /// Each reset goes through its property, so ShouldSendInfo is raised only if at least one of
    /// these counters was non-zero.
    /// </summary>
    public static void Clear()
    {
        // Theme counts and the NinjasFlawless, NinjasFinished and letter counters are not cleared
        // here.
        MissionsSkipped = 0;
        // Empties the word dictionary without raising ShouldSendInfo, since the WordsBlob setter
        // never sets it.
        WordsBlob = string.Empty;
        TotalNinjaAttacks = 0;
        NinjaAttacksSurvived = 0;
        TotalNinjasDefeated = 0;
        TotalCoinsCollectedInNinjas = 0;
        CoinsCollected = 0;
        PowerUpsCollected = 0;
        MissionsCompleted = 0;
        TrapWordsUsedByOpponent = 0;
    }
}
