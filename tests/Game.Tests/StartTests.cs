/*
 * Checks how the start scene picks its language. A stored language key wins; otherwise the system
 * language chooses which fight scene loads and is then stored. The last test switches the culture
 * to French and restores it in finally, so later tests parse numbers as before.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class StartTests
{
    [Fact]
    public void WithNoSavedLanguageTheSystemLanguageLeadsToItsFightSceneWhichIsStored()
    {
        Play.Start(system: SystemLanguage.French);
        Assert.Equal("fightScene_French", SceneManager.GetActiveScene().name);
        Assert.Equal(SelectedLanguage.languageFrench, PlayerPrefs.GetString(SelectedLanguage.languageKey));
    }

    [Fact]
    public void ASavedLanguageWinsOverTheSystemLanguage()
    {
        string data = Play.NewData();
        // The first start on this folder stores French. Overwriting the key with English before
        // the second start shows the stored value taking over.
        Play.Start(data, SystemLanguage.French);
        PlayerPrefs.SetString(SelectedLanguage.languageKey, SelectedLanguage.languageEnglish);
        Play.Start(data, SystemLanguage.French);
        Assert.Equal("fightScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheFrenchSceneShowsFrenchTextsAndDealsFrenchWords()
    {
        Play.Start(system: SystemLanguage.French);
        Play.StartRound();
        Assert.Equal("Oui", GameObject.Find("KeyboardPrefText").GetComponent<Text>().text);
        Assert.Contains(Play.Target, File.ReadAllLines(Path.Combine(Resources.Folder, "WordLists/French/0_wordlist_general1_small.txt")));
    }

    [Fact]
    public void AccessoryPlacementsReadTheSameUnderACommaDecimalCulture()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            Play.Start(system: SystemLanguage.French);
            // fr-FR writes decimals with a comma, yet the top hat's y must still read 0.1.
            Assert.Equal(0.1f, Play.Get<AccessoryPlacement>().GetAccessoryInfo(CharacterManager.CharacterType.KFuMale01, CharacterManager.AcccessoryType.TopHat).Position.y);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }
}
