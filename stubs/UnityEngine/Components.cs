// Stand-in for the Unity engine: the built-in components the scripts use, each a plain holder of the values the
// scripts set and read (nothing is drawn or played; the Animator steps through the states it is asked for).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The state an Animator is in: its name, and its tag (the name without a trailing number, so
    /// "Attack3" is tagged "Attack"); "Idle" between states.</summary>
    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        string Name { get { return state ?? "Idle"; } }
        public bool IsName(string name) { return name == Name || name.EndsWith("." + Name); }
        public bool IsTag(string tag) { return tag == Name || tag == Name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9'); }
        public float normalizedTime { get { return 1f; } }
    }

    public struct AnimatorTransitionInfo
    {
        public float normalizedTime { get { return 0f; } }
    }

    /// <summary>
    /// The controller's part, plainly: a bool set true enters the state of that name on a later frame, one state
    /// a frame in the order set; a state plays for StateLength seconds, then Idle. The placeholder controller
    /// (`controller`, "State/Param/Value/Seconds;...") holds the clips' curves: while State plays, from that
    /// time on, GetFloat(Param) gives Value (an attack's hit key, for example). A key "Param/State" makes the bool
    /// Param loop in State until Param is cleared, then play its own state: the states asked for after it wait (a dash
    /// running until its end, for example);
    /// a key "Param" alone is a parameter with no state of its own (a flag that picks the flipped clips, for example).
    /// </summary>
    public class Animator : Behaviour
    {
        public const float StateLength = 1f;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly List<(string name, float time)> entering = new List<(string, float)>();
        string state, held;
        float stateStart;
        public string controller = "";
        public float speed { get; set; } = 1;
        /// <summary>The triggers set, in order: what the controller would play.</summary>
        public List<string> Triggers { get; } = new List<string>();
        public void SetBool(string name, bool value)
        {
            if (value && !GetBool(name) && !Keys().Any(k => k.Length == 1 && k[0] == name)) entering.Add((name, Time.time));
            parameters[name] = value;
        }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name)
        {
            State();
            foreach (string[] key in Keys().Where(k => k.Length == 4 && k[0] == state && k[1] == name))
                if (Time.time - stateStart >= float.Parse(key[3], System.Globalization.CultureInfo.InvariantCulture))
                    return float.Parse(key[2], System.Globalization.CultureInfo.InvariantCulture);
            return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        }
        public void SetTrigger(string name) { Triggers.Add(name); }
        public void Play(string state) { Triggers.Add(state); }
        public int layerCount { get { return 1; } }
        public void SetLayerWeight(int layer, float weight) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(State()); }
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer) { return new AnimatorTransitionInfo(); }

        IEnumerable<string[]> Keys() { return controller.Split(';').Select(k => k.Split('/')); }

        string State()
        {
            if (held != null && GetBool(held)) return state;
            if (held != null) { state = held; held = null; stateStart = Time.time; }
            if (state != null && Time.time - stateStart >= StateLength) state = null;
            if (entering.Count > 0 && entering[0].time < Time.time && (state == null || stateStart < Time.time))
            {
                state = entering[0].name;
                string[] loop = Keys().FirstOrDefault(k => k.Length == 2 && k[0] == state);
                if (loop != null) { held = state; state = loop[1]; }
                stateStart = Time.time;
                entering.RemoveAt(0);
            }
            return state;
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>The clips played, in order.</summary>
        public List<string> Played { get; } = new List<string>();
        public bool isPlaying { get { return false; } }
        public bool Play() { return true; }
        public bool Play(string name) { Played.Add(name); return true; }
        public void Stop() { }
        public AnimationState this[string name] { get { return new AnimationState(); } }
    }

    public class AnimationState
    {
        public float speed = 1, time, length = 1;
    }

    public class AudioSource : Behaviour
    {
        float playEnd = -1;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        /// <summary>The last clip heard, played or as a one-shot.</summary>
        public AudioClip lastPlayed { get; private set; }
        public bool isPlaying { get { return playEnd >= 0 && (loop || Time.time < playEnd); } }
        public void Play() { lastPlayed = clip; playEnd = clip == null ? -1 : Time.time + clip.length; }
        public void Stop() { playEnd = -1; }
        public void Pause() { playEnd = -1; }
        public void PlayOneShot(AudioClip c) { lastPlayed = c; }
        public void PlayOneShot(AudioClip c, float volumeScale) { lastPlayed = c; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
        public bool IsAlive() { return isPlaying; }
    }

    public class Renderer : Component
    {
        Material[] mats = { new Material() };
        public bool enabled { get; set; } = true;
        public Material material { get { return mats[0]; } set { mats[0] = value; } }
        public Material[] materials { get { return mats; } set { mats = value; } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.Find("Main Camera")?.GetComponent<Camera>() ?? Object.FindObjectOfType<Camera>(); } }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
        public float pixelHeight { get { return Screen.height; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public float fieldOfView { get; set; } = 60;
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
    }

    public class Collision { public GameObject gameObject { get; internal set; } }

    public class Rigidbody : Component
    {
        bool sleeping;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwards) { velocity = new Vector3(0, upwards, 0); sleeping = false; }
        public void Sleep() { sleeping = true; velocity = Vector3.zero; }
        public bool IsSleeping() { return sleeping; }
    }
}
