// Stand-in for the Unity engine: what Unity itself does for the scripts. Scenes registered by name, the frame
// loop (Start, Update, coroutines, LateUpdate), the message order of a scene load, Instantiate, Destroy, and the
// filling of serialized references that Unity's scene and prefab files would hold. `Engine` is the host's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(float time, Object obj)> timedDestroys = new List<(float, Object)>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        static List<Component> pendingAwake;
        static bool inFrame;
        static string pendingScene;
        internal static bool buildingAsset;
        internal static string activeScene = "";

        /// <summary>Registers a scene: its build makes the scene's objects; references, Awake and OnEnable follow.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Forgets every object, coroutine and timer: a new start of the program.</summary>
        public static void Reset()
        {
            // the old world is gone: what still points at it compares equal to null, as after a restart
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            objects = new List<GameObject>();
            coroutines.Clear(); timedDestroys.Clear(); destroyQueue.Clear(); asyncLoads.Clear();
            pendingScene = null; activeScene = ""; pendingAwake = null;
            Time.time = 0; Time.timeScale = 1; Time.frameCount = 0; Input.inputString = "";
            Resources.cache.Clear();
            PlayerPrefs.Reload();
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }
        internal static void Pending(AsyncOperation op) { asyncLoads.Add(op); }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered"); return; }
            if (inFrame) { pendingScene = name; return; }
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.keptOnLoad)) DestroyNow(go);
            activeScene = name;
            pendingAwake = new List<Component>();
            List<GameObject> before = objects.ToList();
            scenes[name]();
            Fill(objects.Except(before).SelectMany(g => g.components).ToList(), false);
            List<Component> made = pendingAwake;
            pendingAwake = null;
            List<MonoBehaviour> live = made.OfType<MonoBehaviour>().Where(m => m.gameObject.activeInHierarchy).ToList();
            foreach (MonoBehaviour m in live) Awake(m);
            foreach (MonoBehaviour m in live) if (m.enabled && !m.destroyed) OnEnable(m);
        }

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale): Start, Update, coroutines, LateUpdate.</summary>
        public static void Frame(float dt)
        {
            inFrame = true;
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledDeltaTime = dt;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            try
            {
                foreach (MonoBehaviour m in Behaviours()) if (!m.started && m.isActiveAndEnabled) { m.started = true; Message(m, "Start"); }
                // FixedUpdate runs exactly once per frame, just before Update, unlike Unity, which
                // calls it on a fixed timestep zero or more times per frame.
                foreach (MonoBehaviour m in Behaviours()) if (m.started && m.isActiveAndEnabled) { Message(m, "FixedUpdate"); Message(m, "Update"); }
                foreach (Coroutine c in coroutines.ToList()) if (!c.done && c.frame != Time.frameCount && c.Ready()) Step(c);
                foreach (MonoBehaviour m in Behaviours()) if (m.started && m.isActiveAndEnabled) Message(m, "LateUpdate");
                foreach (var d in timedDestroys.Where(d => d.time <= Time.time).ToList()) { timedDestroys.Remove(d); destroyQueue.Add(d.obj); }
                foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
                destroyQueue.Clear();
            }
            finally { inFrame = false; Input.inputString = ""; }
            foreach (AsyncOperation op in asyncLoads.ToList())
            {
                if (op.loaded && op.allowSceneActivation) { asyncLoads.Remove(op); op.activated = true; pendingScene = op.scene; }
                op.loaded = true;
            }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        public static void ApplicationPause(bool paused) { foreach (MonoBehaviour m in Behaviours()) Message(m, "OnApplicationPause", paused); }
        public static void ApplicationQuit() { foreach (MonoBehaviour m in Behaviours()) Message(m, "OnApplicationQuit"); }

        /// <summary>Calls a method of a component by name, as a wired button or an event message does.</summary>
        public static object Invoke(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo mi = t.GetMethods(Fields | BindingFlags.Static).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (mi != null)
                {
                    ParameterInfo[] ps = mi.GetParameters();
                    object[] converted = args.Select((a, i) => Convert(a, ps[i].ParameterType)).ToArray();
                    return mi.Invoke(target, converted);
                }
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return Enum.Parse(type, value.ToString(), true);
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => !g.destroyed && !g.isAsset).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => !m.destroyed).ToList();
        }

        static void Message(MonoBehaviour m, string name, params object[] args)
        {
            if (m.destroyed) return;
            MethodInfo mi = FindMessage(m.GetType(), name, args.Length);
            if (mi == null) return;
            try
            {
                object r = mi.Invoke(m, args);
                // Any message here that returns an IEnumerator starts a coroutine, so an Update
                // written that way would start a new one every frame, whereas Unity treats only
                // Start and a few event messages as coroutines.
                if (r is IEnumerator e) StartCoroutine(m, e, null);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo FindMessage(Type type, string name, int args)
        {
            if (messageCache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(Fields).FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args);
                if (found != null) break;
            }
            return messageCache[(type, name)] = found;
        }

        static void Awake(MonoBehaviour m)
        {
            if (m.awoken || m.destroyed) return;
            m.awoken = true;
            Message(m, "Awake");
        }

        static void OnEnable(MonoBehaviour m)
        {
            m.onEnableCalled = true;
            Message(m, "OnEnable");
        }

        static void OnDisable(MonoBehaviour m)
        {
            StopCoroutines(m, c => true);
            if (!m.onEnableCalled) return;
            m.onEnableCalled = false;
            Message(m, "OnDisable");
        }

        internal static void Register(GameObject go)
        {
            if (!go.isAsset) objects.Add(go);
        }

        internal static void Added(Component c)
        {
            if (pendingAwake != null) { pendingAwake.Add(c); return; }
            if (c.gameObject.isAsset || !(c is MonoBehaviour m)) return;
            Fill(new List<Component> { c }, false);
            if (!m.gameObject.activeInHierarchy) return;
            Awake(m);
            if (m.enabled) OnEnable(m);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive || go.isAsset || pendingAwake != null) return;
            foreach (GameObject g in Subtree(go))
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now) { Awake(m); if (m.enabled && !m.onEnableCalled) OnEnable(m); }
                    else if (m.enabled) OnDisable(m);
                }
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.active)
                    foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        internal static void EnabledChanged(MonoBehaviour m)
        {
            if (m.gameObject.isAsset || pendingAwake != null) return;
            if (m.enabled) { Awake(m); OnEnable(m); } else OnDisable(m);
        }

        internal static GameObject Find(string name)
        {
            string[] path = name.TrimStart('/').Split('/');
            GameObject root = Live().FirstOrDefault(g => g.name == path[0] && g.activeInHierarchy && (path.Length == 1 || g.transform.parent == null));
            if (root == null || path.Length == 1) return root;
            Transform t = root.transform.Find(string.Join("/", path.Skip(1)));
            return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        internal static void CheckComponentType(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) && !type.IsInterface)
                throw new ArgumentException("GetComponent requires that the requested component '" + type.Name + "' derives from MonoBehaviour or Component or is an interface.");
        }

        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            // Outside Frame the object is destroyed at once, unlike Unity, which always puts off
            // Destroy until the end of the current frame.
            if (inFrame) destroyQueue.Add(obj); else DestroyNow(obj);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) timedDestroys.Add((Time.time + t, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                bool was = go.activeInHierarchy;
                go.active = false;
                ActiveChanged(go, was);
                foreach (Transform t in go.transform.Hierarchy().Reverse().ToList())
                {
                    foreach (Component c in t.gameObject.components)
                    {
                        if (c is MonoBehaviour m && m.awoken) Message(m, "OnDestroy");
                        c.destroyed = true;
                    }
                    t.gameObject.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
                objects.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                // Destroying a single component here sends it OnDisable but no OnDestroy, unlike
                // Unity, which also calls OnDestroy on a MonoBehaviour that had awoken.
                if (c is MonoBehaviour m && m.isActiveAndEnabled) OnDisable(m);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { Owner = owner, Routine = routine, MethodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.Owner == (object)owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        static void Step(Coroutine c)
        {
            c.wait = null;
            c.frame = Time.frameCount;
            while (!c.done)
            {
                bool more;
                try { more = c.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); c.stack.Push(Enumerable.Empty<object>().GetEnumerator()); }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
                    continue;
                }
                object current = c.stack.Peek().Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = current is WaitForSeconds w ? new WaitForSeconds(Time.time + w.seconds) : current;
                return;
            }
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original is Component comp ? comp.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<(Component from, Component to)>();
            GameObject copy = CloneTree(source, parent, map, made);
            copy.name = source.name + "(Clone)";
            foreach (var pair in made) CopyFields(pair.from, pair.to, map);
            if (!buildingAsset)
                foreach (MonoBehaviour m in made.Select(p => p.to).OfType<MonoBehaviour>().Where(m => m.gameObject.activeInHierarchy).ToList())
                {
                    Awake(m);
                    if (m.enabled && !m.destroyed) OnEnable(m);
                }
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> made)
        {
            GameObject go = new GameObject(source.name) { active = source.active, tag = source.tag, layer = source.layer };
            go.transform.SetParent(parent, false);
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component n = c == source.transform ? go.transform : go.Add(c.GetType());
                map[c] = n;
                made.Add((c, n));
            }
            foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map, made);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform ft && to is Transform tt) { tt.localPosition = ft.localPosition; tt.localRotation = ft.localRotation; tt.localScale = ft.localScale; }
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
            foreach (FieldInfo f in CopiedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            // an event is serialized by value; listeners added at run time are not copied
            if (value is Events.UnityEvent) return Activator.CreateInstance(value.GetType());
            if (value is Array a)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList n = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) n.Add(CopyValue(item, map));
                return n;
            }
            // A plain class instance that is not an Object, array or list is shared by the
            // original and the clone here, unlike Unity, which serializes a [Serializable] class
            // by value so the clone gets its own copy.
            return value;
        }

        static IEnumerable<FieldInfo> CopiedFields(Type type)
        {
            for (Type t = type; t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (!f.IsInitOnly && (IsEngine(t) || IsSerialized(f))) yield return f;
        }

        static bool IsEngine(Type t) { string a = t.Assembly.GetName().Name; return a == "UnityEngine" || a == "NGUI"; }

        static bool IsSerialized(FieldInfo f)
        {
            return !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        // ---- serialized references ----

        /// <summary>Sets a field by name, as the scene file would: for arrays of a length the scene names, or a chosen object.</summary>
        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Fields);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Gives every serialized field left empty what Unity's scene or prefab file would give it: an object
        /// below it named after the field where the scene or prefab holds one, else the scene's single object of
        /// that game type (the managers), else for a built-in component a new child (widgets); a game component
        /// the scene does not hold, and the empty slots of an array of game components, stay unassigned.</summary>
        internal static void Fill(List<Component> components, bool asset)
        {
            for (int i = 0; i < components.Count; i++)
            {
                Component c = components[i];
                if (IsEngine(c.GetType())) continue;
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Fields).Where(IsSerialized))
                    {
                        object value = f.GetValue(c);
                        Type ft = f.FieldType;
                        if (value == null && ft == typeof(string)) f.SetValue(c, "");
                        else if (value == null && ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (value == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                        else if (value is Array a && typeof(Object).IsAssignableFrom(ft.GetElementType()) && IsEngine(ft.GetElementType()))
                        {
                            for (int k = 0; k < a.Length; k++)
                                if (a.GetValue(k) == null) a.SetValue(Resolve(ft.GetElementType(), c, f.Name + k, components, asset), k);
                        }
                        else if (ReferenceEquals(value, null) && typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, Resolve(ft, c, f.Name, components, asset));
                    }
            }
        }

        static Object Resolve(Type type, Component owner, string name, List<Component> made, bool asset)
        {
            if (type.IsAbstract && type != typeof(Object)) return null;
            Transform named = owner.transform.Hierarchy().Skip(1).FirstOrDefault(t => t.name == name);
            if (type == typeof(GameObject)) return (named ?? Child(owner, name)).gameObject;
            if (type == typeof(Transform)) return named ?? Child(owner, name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (named != null && named.gameObject.GetComponent(type) != null) return named.gameObject.GetComponent(type);
                IEnumerable<Component> scope = asset ? owner.transform.root.Hierarchy().SelectMany(t => t.gameObject.components)
                    : Live().Where(g => !g.isAsset).SelectMany(g => g.components);
                List<Component> found = scope.Where(k => !k.destroyed && type.IsInstanceOfType(k)).Take(2).ToList();
                if (!IsEngine(type)) return found.Count == 1 ? found[0] : null;
                Component made1 = Child(owner, name).gameObject.AddComponent(type);
                made.Add(made1);
                return made1;
            }
            if (type == typeof(Object)) return null;
            Object placeholder = (Object)Activator.CreateInstance(type);
            placeholder.name = name;
            return placeholder;
        }

        static Transform Child(Component owner, string name)
        {
            GameObject go = new GameObject(name);
            go.isAsset = owner.gameObject.isAsset;
            go.transform.SetParent(owner.transform, false);
            return go.transform;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string MethodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal bool done;

        internal bool Ready()
        {
            if (Owner.destroyed || !Owner.gameObject.activeInHierarchy) return false;
            switch (wait)
            {
                case WaitForSeconds w: return Time.time >= w.seconds;
                case WaitUntil u: return u.predicate();
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }
}
