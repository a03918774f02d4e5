// Stand-in for the Unity engine: the built-in components the scripts use, each a plain holder of the values the
// scripts set and read (nothing is drawn, played or simulated).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Nothing is animated: every state plays out at once and the animator rests in its "Idle" state.</summary>
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) { return name == "Idle"; }
        public bool IsTag(string tag) { return tag == "Idle"; }
        public float normalizedTime { get { return 1f; } }
    }

    public struct AnimatorTransitionInfo
    {
        public float normalizedTime { get { return 0f; } }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1;
        /// <summary>The triggers set, in order: what the controller would play.</summary>
        public List<string> Triggers { get; } = new List<string>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0f; }
        public void SetTrigger(string name) { Triggers.Add(name); }
        public void Play(string state) { Triggers.Add(state); }
        public int layerCount { get { return 1; } }
        public void SetLayerWeight(int layer, float weight) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(); }
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer) { return new AnimatorTransitionInfo(); }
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
