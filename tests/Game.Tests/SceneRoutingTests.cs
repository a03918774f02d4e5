using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("engine")]
public class SceneRoutingTests
{
    static void StartGame(string savedLanguage, SystemLanguage system)
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "ninja-tests", Guid.NewGuid().ToString());
        Application.systemLanguage = system;
        if (savedLanguage != null) PlayerPrefs.SetString(SelectedLanguage.languageKey, savedLanguage);
        foreach (string scene in new[] { "gameStart", "loadScene", "loadScene_French", "fightScene", "fightScene_French" })
            Engine.RegisterScene(scene, () => new GameObject("SceneManagement", typeof(SelectedLanguage), typeof(LoadingScreen), typeof(NinjaSceneManagement)));
        SceneManager.LoadScene("gameStart");
        for (int i = 0; i < 30; i++) Engine.Frame(0.1f);
    }

    [Fact]
    public void WithNoSavedLanguageTheSystemLanguageLeadsToItsFightSceneWhichIsStored()
    {
        StartGame(null, SystemLanguage.French);
        Assert.Equal("fightScene_French", SceneManager.GetActiveScene().name);
        Assert.Equal(SelectedLanguage.languageFrench, PlayerPrefs.GetString(SelectedLanguage.languageKey));
    }

    [Fact]
    public void ASavedLanguageWinsOverTheSystemLanguage()
    {
        StartGame(SelectedLanguage.languageEnglish, SystemLanguage.French);
        Assert.Equal("fightScene", SceneManager.GetActiveScene().name);
    }
}
