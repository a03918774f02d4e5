// Stand-in for the Unity engine: UnityEngine.UI, UnityEngine.Events, UnityEngine.SceneManagement and
// UnityEngine.Analytics, with the members the scripts use. Widgets hold their values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's UI widgets, events, scene loading and analytics: widgets only store the
    /// values set on them, and scene loads are handed to Engine.
    /// </summary>
    public class RectTransform : Transform
    {
        /// <summary>
        /// Only stored here, where setting it in Unity moves and resizes the rect against its
        /// anchors.
        /// </summary>
        public Vector2 offsetMax { get; set; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        internal bool loaded, activated;
        public bool allowSceneActivation { get; set; } = true;
        public float progress { get { return activated ? 1f : loaded ? 0.9f : 0f; } }
        public bool isDone { get { return activated; } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
        public static void LoadScene(string name) { Engine.LoadScene(name); }

        /// <summary>Loads in the background: progress reaches 0.9 on the next frame; the switch waits for allowSceneActivation.</summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { scene = name };
            Engine.Pending(op);
            return op;
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized }

    /// <summary>Stand-in for the analytics service: each event and its values go to the log.</summary>
    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics :: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
            return AnalyticsResult.Ok;
        }
    }
}
