// Stand-in for the Unity engine: assets and Resources.Load. Text assets and prefabs come from the game's Resources/
// folder; sprites, sounds, textures and materials are blank placeholders named after their path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    /// <summary>
    /// Every clip here reports a length of one second, whatever it stands for. Unity gives the
    /// clip's real length.
    /// </summary>
    public class AudioClip : Object { public float length { get { return 1f; } } }
    public class Texture : Object
    {
        public int width { get; set; } = 1;
        public int height { get; set; } = 1;
    }
    public class Texture2D : Texture { }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, while Unity's Shader.Find returns null for a shader it
        /// can't find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; } = new Shader { name = "Standard" };
        public Texture mainTexture { get; set; } = new Texture();
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
        /// <summary>
        /// These three setters ignore their arguments, so nothing set through them can be read
        /// back.
        /// </summary>
        public void SetVector(string name, Vector4 value) { }
        public void SetFloat(string name, float value) { }
        public void SetTexture(string name, Texture value) { }
    }

    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; } = "";
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>The Resources folder: beside the program unless the host points elsewhere.</summary>
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(Folder, path);
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                if (File.Exists(file + ".prefab"))
                {
                    if (!cache.TryGetValue(path, out Object prefab)) cache[path] = prefab = Prefab(path, File.ReadAllLines(file + ".prefab"));
                    return typeof(Component).IsAssignableFrom(type) ? ((GameObject)prefab).GetComponent(type) : prefab;
                }
                if (type != typeof(Object)) return null;
            }
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string text = new[] { ".txt", ".csv", ".xml", ".bytes" }.Select(e => file + e).FirstOrDefault(File.Exists);
                if (text != null) return new TextAsset(File.ReadAllText(text)) { name = Path.GetFileName(path) };
                return null;
            }
            if (type.IsAbstract) return null;
            // Any other concrete type gets a new blank object named after the path, even when no
            // file exists. Unity's Resources.Load returns null for a missing asset.
            Object placeholder = (Object)Activator.CreateInstance(type);
            placeholder.name = Path.GetFileName(path);
            return placeholder;
        }

        /// <summary>
        /// A prefab file is a blank placeholder in text: each line a child path (empty path: the root), a colon,
        /// and the names of the components on it, e.g. "Root/Neck: Animator". '#' starts a comment.
        /// An optional "active=false" after the components makes that object start inactive; "field=value" sets
        /// a serialized field of a component on it (an enum by name, a number), as the prefab's inspector would.
        /// </summary>
        static GameObject Prefab(string path, string[] lines)
        {
            Engine.buildingAsset = true;
            try
            {
                GameObject root = new GameObject(Path.GetFileName(path));
                foreach (string raw in lines)
                {
                    string line = raw.Split('#')[0].Trim();
                    if (line.Length == 0) continue;
                    string[] parts = line.Split(':');
                    Transform t = root.transform;
                    foreach (string part in parts[0].Split('/', StringSplitOptions.RemoveEmptyEntries))
                        t = t.Find(part) ?? Child(t, part.Trim());
                    foreach (string word in parts.Length > 1 ? parts[1].Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0])
                    {
                        if (word == "active=false") { t.gameObject.active = false; continue; }
                        if (word.Contains('=')) { SetField(t.gameObject, word.Split('=')); continue; }
                        Type type = FindType(word) ?? throw new InvalidDataException(path + ".prefab: no component type " + word);
                        if (t.gameObject.GetComponent(type) == null) t.gameObject.AddComponent(type);
                    }
                }
                Engine.Fill(root.transform.Hierarchy().SelectMany(x => x.gameObject.components).ToList(), true);
                return root;
            }
            finally { Engine.buildingAsset = false; }
        }

        static void SetField(GameObject go, string[] pair)
        {
            foreach (Component c in go.components)
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    System.Reflection.FieldInfo f = t.GetField(pair[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                    if (f == null) continue;
                    f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, pair[1]) : Convert.ChangeType(pair[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                    return;
                }
            throw new InvalidDataException(go.name + ": no field " + pair[0]);
        }

        static Transform Child(Transform parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name) ?? a.GetType("UnityEngine.UI." + name))
                .FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
        }
    }
}
