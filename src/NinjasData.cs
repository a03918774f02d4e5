/*
 * Plain serializable data holders for saved progress: per-category counts of how often each word
 * list has been used, round statistics from the game loop, and mission counters such as rounds
 * won, lost or given up. Each class has a parameterless constructor that gives starting values and
 * a full constructor that takes every field in declaration order. None of them holds any logic.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One public counter per word-list category, each in its own named field. A new category therefore
/// needs a new field and a new parameter in both constructors.
/// </summary>
[System.Serializable]
/*
 * This class is only intended for store information
 * about the word lists, such as how many times each
 * list has been used.
 */
public class WordListsData
{
    //how many times each list has been used in a game session.
    public int General1_TimesUsed;
    public int PopCulture_TimesUsed;
    public int Sports_TimesUsed;
    public int FoodDrink_TimesUsed;
    public int WorldTour_TimesUsed;
    public int School_TimesUsed;
    public int Books_TimesUsed;
    public int Technology_TimesUsed;
    public int Science_TimesUsed;
    public int VideoGames_TimesUsed;
    public int TVShows_TimesUsed;
    public int Movies_TimesUsed;
    public int Music_TimesUsed;
    public int Cartoons_TimesUsed;
    public int ComicBooks_TimesUsed;
    public int Comedy_TimesUsed;
    public int SciFi_TimesUsed;




    /// <summary>
    /// Takes the counts in field order. All parameters are ints, so swapping two arguments silently
    /// swaps the two categories' counts.
    /// </summary>
    public WordListsData(int general1_TimesUsed, int popCulture_TimesUsed, int sports_TimesUsed, int foodDrink_TimesUsed, int worldTour_TimesUsed, int school_TimesUsed, int books_TimesUsed, int technology_TimesUsed, int science_TimesUsed, int videoGames_TimesUsed, int tVShows_TimesUsed, int movies_TimesUsed, int music_TimesUsed, int cartoons_TimesUsed, int comicBooks_TimesUsed, int comedy_TimesUsed, int sciFi_TimesUsed)
    {
        General1_TimesUsed = general1_TimesUsed;
        PopCulture_TimesUsed = popCulture_TimesUsed;
        Sports_TimesUsed = sports_TimesUsed;
        FoodDrink_TimesUsed = foodDrink_TimesUsed;
        WorldTour_TimesUsed = worldTour_TimesUsed;
        School_TimesUsed = school_TimesUsed;
        Books_TimesUsed = books_TimesUsed;
        Technology_TimesUsed = technology_TimesUsed;
        Science_TimesUsed = science_TimesUsed;
        VideoGames_TimesUsed = videoGames_TimesUsed;
        TVShows_TimesUsed = tVShows_TimesUsed;
        Movies_TimesUsed = movies_TimesUsed;
        Music_TimesUsed = music_TimesUsed;
        Cartoons_TimesUsed = cartoons_TimesUsed;
        ComicBooks_TimesUsed = comicBooks_TimesUsed;
        Comedy_TimesUsed = comedy_TimesUsed;
        SciFi_TimesUsed = sciFi_TimesUsed;
    }

    /// <summary>
    /// Every category starts at zero uses.
    /// </summary>
    public WordListsData()
    {
        
        General1_TimesUsed = 0;
        PopCulture_TimesUsed = 0;
        Sports_TimesUsed = 0;
        FoodDrink_TimesUsed = 0;
        WorldTour_TimesUsed = 0;
        School_TimesUsed = 0;
        Books_TimesUsed = 0;
        Technology_TimesUsed = 0;
        Science_TimesUsed = 0;
        VideoGames_TimesUsed = 0;
        TVShows_TimesUsed = 0;
        Movies_TimesUsed = 0;
        Music_TimesUsed = 0;
        Cartoons_TimesUsed = 0;
        ComicBooks_TimesUsed = 0;
        Comedy_TimesUsed = 0;
        SciFi_TimesUsed = 0;
    }
}


/*
 * Game loop data that will be save with a game session.
 */
[System.Serializable]
public class MissionData_GameLoop
{
    public float PrevAccuracy;
    public int WordStreak;
    public int RoundStreak;
    public int RoundNumber;
    /// <summary>
    /// Names of completed achievements, kept as strings.
    /// </summary>
    public List<string> AchCompleted;

    /// <summary>
    /// Fresh state: zero accuracy and streaks, round number 1 (the same value the game loop resets
    /// to after a loss), and an empty achievement list.
    /// </summary>
    public MissionData_GameLoop()
    {
        PrevAccuracy = 0f;
        WordStreak = 0;
        RoundStreak = 0;
        RoundNumber = 1;
        AchCompleted = new List<string>();
    }

    /// <summary>
    /// achCompleted is stored as given, not copied, so later changes to the caller's list show
    /// here, and a null argument leaves the field null.
    /// </summary>
    public MissionData_GameLoop(float prevAccuracy, int wordStreak, int roundStreak, int roundNumber, List<string> achCompleted)
    {
        PrevAccuracy = prevAccuracy;
        WordStreak = wordStreak;
        RoundStreak = roundStreak;
        RoundNumber = roundNumber;
        AchCompleted = achCompleted;

    }
}

/*
 * This is the game session data stored in MissionManager.
 * Mission/Achievement session data such as how many rounds won/lost.
 */
[System.Serializable]
public class MissionData_MissionManager
{
    public int RoundsWon;
    public int RoundsLost;
    public int RoundsGivenUp;
    public int AttacksSurvived;
    public int DefeatedNinjas;
    public int Brags;
    public int CreditsNav;
    public int LeaderboardNav;   

    /// <summary>
    /// Every counter starts at zero.
    /// </summary>
    public MissionData_MissionManager()
    {
        RoundsWon = 0;
        RoundsLost = 0;
        RoundsGivenUp = 0;
        AttacksSurvived = 0;
        DefeatedNinjas = 0;
        Brags = 0;
        CreditsNav = 0;
        LeaderboardNav = 0;
    }

    /// <summary>
    /// Parameters follow field order; all are ints, so misordered arguments compile and silently
    /// land in the wrong counters.
    /// </summary>
    public MissionData_MissionManager(int roundsWon, int roundsLost, int roundsGivenUp, int attacksSurvived, int defeatedNinjas, int brags, int creditsNav, int leaderboardNav)
    {
        RoundsWon = roundsWon;
        RoundsLost = roundsLost;
        RoundsGivenUp = roundsGivenUp;
        AttacksSurvived = attacksSurvived;
        DefeatedNinjas = defeatedNinjas;
        Brags = brags;
        CreditsNav = creditsNav;
        LeaderboardNav = leaderboardNav;

    }
}
