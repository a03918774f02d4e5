using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part for the game's scripts: builds the scenes, runs frames at a fixed step and passes on keys and
/// clicks read as commands from standard input. The game's own log is written as it runs.
/// Usage: Host [--older] [--data folder] [--seed n]: --older starts the older fight scene instead; the saved game and settings are kept in that folder (or NINJA_DATA);
/// a seed makes the words and the ninjas' choices repeat from run to run.
/// </summary>
public static class Program
{
    // about a thirtieth of a second, as a device measures a frame: not a power-of-two fraction, so positions carry
    // the rounding they have in Unity (the older dash arrives when its target sits a hair within ATTACK_DIST)
    public const float Step = 0.0334f;

    public static int Main(string[] args)
    {
        int data = Array.IndexOf(args, "--data");
        string folder = data >= 0 && data + 1 < args.Length ? args[data + 1] : Environment.GetEnvironmentVariable("NINJA_DATA");
        if (!string.IsNullOrEmpty(folder)) Application.persistentDataPath = folder;
        int seed = Array.IndexOf(args, "--seed");
        if (seed >= 0 && seed + 1 < args.Length) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
        // the system's language, as the device would report it
        if ((Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("fr")) Application.systemLanguage = SystemLanguage.French;
        Scenes.Register();
        SceneManager.LoadScene(Array.IndexOf(args, "--older") >= 0 ? Scenes.OlderSceneName : "gameStart");
        Frames(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { if (!Run(line)) break; }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e)); }
        }
        Engine.ApplicationQuit();
        return 0;
    }

    /// <summary>Runs one command; false when it asks to quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "type":
                // one key a frame, as a player types
                foreach (char c in rest) { Input.inputString = c.ToString(); Frames(1); }
                break;
            case "press":
                Press(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                Frames(1);
                break;
            case "click":
                Click(rest.Trim());
                Frames(1);
                break;
            case "frames": Frames(int.Parse(rest)); break;
            case "seconds": Frames((int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / Step)); break;
            case "show": Show(); break;
            case "quit": return false;
            default: Console.WriteLine("commands: type <text>, press <Component|Object>[.n].<method> [args], click <Component|Object>[.n], frames <n>, seconds <s>, show, quit"); break;
        }
        return true;
    }

    public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(Step); }

    /// <summary>What a click on a button wired to that handler does: "NinjasUI.fightButtonPressed",
    /// "Key_a.ProcessInput" (an object by name), "SelectedWordListButton.2.WordListSelected" (the third one).</summary>
    static void Press(string[] words)
    {
        string[] target = words[0].Split('.');
        string method = target[target.Length - 1];
        int index = target.Length > 2 ? int.Parse(target[1]) : 0;
        GameObject named = GameObject.Find(target[0]);
        MonoBehaviour[] candidates = named != null ? named.GetComponents<MonoBehaviour>()
            : UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.GetType().Name == target[0]).ToArray();
        MonoBehaviour[] withMethod = candidates.Where(m => m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(mi => mi.Name == method)).ToArray();
        if (index >= withMethod.Length) throw new ArgumentException("nothing active answers " + words[0]);
        object result = Engine.Invoke(withMethod[index], method, words.Skip(1).Cast<object>().ToArray());
        if (result is System.Collections.IEnumerator routine) withMethod[index].StartCoroutine(routine);
    }

    /// <summary>A click on a button whose listeners the code itself adds (the dojo's item buttons): it reaches
    /// them only while the button is enabled and interactable, as in Unity. "CharacterButton.2" is the third one.</summary>
    static void Click(string target)
    {
        string[] parts = target.Split('.');
        GameObject named = GameObject.Find(parts[0]);
        Button[] buttons = named != null ? new[] { named.GetComponent<Button>() }
            : UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(m => m.GetType().Name == parts[0]).Select(m => m.GetComponent<Button>()).ToArray();
        Button button = buttons.ElementAtOrDefault(parts.Length > 1 ? int.Parse(parts[1]) : 0);
        if (button == null) throw new ArgumentException("no button " + target);
        if (button.enabled && button.interactable) button.onClick.Invoke();
        else Console.WriteLine(target + " is not clickable");
    }

    /// <summary>The older scene: its mode, the texts on screen, the hearts left, the coins lying about and the list's scroll.</summary>
    static void ShowOlder()
    {
        Console.WriteLine("mode: " + GameObject.Find("MainGame").GetComponent<MainGameScreen>().GetGameMode());
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && !string.IsNullOrEmpty(t.text))) Console.WriteLine("  " + text.name + ": " + text.text);
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => !string.IsNullOrEmpty(l.text))) Console.WriteLine("  " + label.name + ": " + label.text);
        foreach (UIInput input in UnityEngine.Object.FindObjectsOfType<UIInput>()) Console.WriteLine("  typed: " + input.text);
        CharacterScript player = FightManager.GetInstance().player;
        if (player != null) Console.WriteLine("player: " + player.GetBodyType() + (player.IsAttacking() ? ", attacking" : ""));
        Console.WriteLine("hearts " + UnityEngine.Object.FindObjectsOfType<Image>().Count(i => i.name.StartsWith("hearts") && i.enabled)
            + ", coins lying " + UnityEngine.Object.FindObjectsOfType<Pickupable>().Count(p => p.currState != Pickupable.State.Dead));
        Console.WriteLine("list scrolled " + UnityEngine.Object.FindObjectOfType<Scroller>().transform.localPosition.y);
    }

    /// <summary>The scene, the active panels and their texts, and the player's progress.</summary>
    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        GameObject canvas = GameObject.Find("NinjasUICanvas");
        if (canvas == null) { ShowOlder(); return; }
        Console.WriteLine("panels: " + string.Join(", ", canvas.GetComponentsInChildren<Transform>().Where(t => t.name.EndsWith("Panel") || t.name == "panel").Select(t => t.name == "panel" ? t.parent.name : t.name)));
        foreach (Text text in canvas.GetComponentsInChildren<Text>().Where(t => !string.IsNullOrEmpty(t.text) && t.name != "Label")) Console.WriteLine("  " + text.name + ": " + text.text);
        Console.WriteLine("keyboard " + (GameObject.Find("KeyboardLandscape") != null ? "shown" : "hidden"));
        GameObject pickups = GameObject.Find("PickupAndCoinManagers"), progress = GameObject.Find("ProgressionManagers");
        Console.WriteLine("coins " + pickups.GetComponent<CoinsManager>().PlayerCoins + ", xp " + pickups.GetComponent<XpManager>().PlayerXPs
            + ", level " + progress.GetComponent<LevelManager>().CurrLevel + ", stars " + pickups.GetComponent<NinjaStarManager>().PlayerNinjaStars);
        GameObject game = GameObject.Find("GameManager");
        string[] ninjas = { "NinjaLeft", "NinjaRight" };
        Console.WriteLine("round " + game.GetComponent<GameLoop>().roundNumber + ": " + game.GetComponent<GameLoop>().getCurrGameState + string.Concat(ninjas.Select((n, i) =>
            ", " + n + " '" + System.Text.RegularExpressions.Regex.Replace(game.transform.Find("ninjaWordLabels" + i).GetComponent<Text>().text, "<[^>]*>", "") + "'"
            + (GameObject.Find(n).transform.Find("NinjaSelectedLabel").gameObject.activeSelf ? " (target)" : ""))));
    }
}
