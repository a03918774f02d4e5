using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The example's start for a test: a new start on a data folder, then the example's own commands.</summary>
static class Play
{
    public static readonly List<string> Log = new List<string>();

    static Play() { Application.logMessageReceived += (text, trace, type) => Log.Add(text); }

    public static string NewData() { return Path.Combine(Path.GetTempPath(), "ninja-tests", Guid.NewGuid().ToString()); }

    public static void Start(string data = null, SystemLanguage system = SystemLanguage.English)
    {
        Engine.Reset();
        Log.Clear();
        Application.persistentDataPath = data ?? NewData();
        Application.systemLanguage = system;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        SceneManager.LoadScene("gameStart");
        Run("seconds 3");
    }

    public static void Run(params string[] commands) { foreach (string c in commands) Program.Run(c); }

    public static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    /// <summary>Fight, the first word list (or the one given), the physical keyboard, and the first ninja in.</summary>
    public static void StartRound(int list = 0)
    {
        Run("press NinjasUI.fightButtonPressed", "press SelectedWordListButton." + list + ".WordListSelected", "press OnScreenKeyboard.ToggleKeyboardButton", "seconds 0.5");
    }

    public static GameLoop.eGameState State { get { return Get<GameLoop>().getCurrGameState; } }

    /// <summary>The target ninja and its word, as the screen shows them.</summary>
    public static Ninja TargetNinja { get { return UnityEngine.Object.FindObjectsOfType<Ninja>().FirstOrDefault(n => n.transform.Find("NinjaSelectedLabel").gameObject.activeSelf); } }

    public static string Target { get { return Word(TargetNinja.name == "NinjaLeft" ? 0 : 1); } }

    public static string Word(int ninja) { return Regex.Replace(GameObject.Find("GameManager").transform.Find("ninjaWordLabels" + ninja).GetComponent<Text>().text, "<[^>]*>", ""); }

    /// <summary>Types each target word as it comes until the round ends: a win when time is up.</summary>
    public static void WinRound()
    {
        while (State == GameLoop.eGameState.GameLoop)
        {
            if (TargetNinja != null && Target.Length > 0) Run("type " + Target);
            Run("seconds 0.5");
            if (Get<GameLoop>().Pause) Run("press NinjasUI.UpdateGameContinue");
        }
    }
}
