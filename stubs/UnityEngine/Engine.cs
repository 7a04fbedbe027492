// Stand-in for Unity's player loop (not Unity): the running scene, the frame, Invoke, deferred Destroy,
// scene loads and the console. The host (host/) builds the scenes and prefabs and calls Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 60;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(MonoBehaviour target, string method, int due)> invokes = new List<(MonoBehaviour, string, int)>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        internal static bool building;
        static string pendingScene;

        static int frame;
        public static int Errors { get; private set; }
        // The host's parts: it builds a scene's roots, makes a prefab for a Resources.Load path, and sees the console.
        public static Func<string, IEnumerable<GameObject>> SceneBuilder;
        public static Func<string, GameObject> PrefabBuilder;
        public static Action<string> Console = s => System.Console.Error.WriteLine(s);
        public static Action<string> SceneLoaded;

        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        // The component an object has, without adding one as GetComponent does.
        public static T Existing<T>(GameObject go) where T : Component
        {
            return go.components.OfType<T>().FirstOrDefault();
        }

        public static void Reset()
        {
            roots.Clear(); invokes.Clear(); toDestroy.Clear(); loaded.Clear();
            pendingScene = null; frame = 0; Errors = 0;
        }

        public static void LoadScene(string name) { pendingScene = name; }

        // One frame of a 60-frames-a-second game.
        public static void Frame()
        {
            frame++;
            if (pendingScene != null) BuildScene();
            foreach (MonoBehaviour mb in Scripts())
                if (!mb.started && mb.gameObject.activeInHierarchy && !mb.gameObject.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && mb.gameObject.activeInHierarchy && !mb.gameObject.destroyed) Call(mb, "Update", null);
            foreach (var inv in invokes.Where(i => i.due <= frame).ToList())
            {
                invokes.Remove(inv);
                if (!inv.target.gameObject.destroyed) Call(inv.target, inv.method, null);
            }
            foreach (GameObject go in toDestroy.ToList()) DestroyNow(go);
            toDestroy.Clear();
        }

        static void BuildScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            invokes.Clear();
            building = true;
            try { roots.AddRange(SceneBuilder(name)); }
            finally { building = false; }
            foreach (GameObject go in roots.ToList()) if (go.active) Propagate(go, true);
            SceneLoaded?.Invoke(name);
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in roots.ToList()) Collect(go.transform, list);
            return list;
        }

        static void Collect(Transform t, List<MonoBehaviour> list)
        {
            if (!t.gameObject.active) return;
            foreach (Component c in t.gameObject.components) if (c is MonoBehaviour mb) list.Add(mb);
            foreach (Transform child in t.children) Collect(child, list);
        }

        internal static bool InScene(GameObject go)
        {
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            return roots.Contains(t.gameObject);
        }

        // Awake (once) and OnEnable, or OnDisable, for every script whose being active in the hierarchy changed.
        internal static void Propagate(GameObject go, bool enable)
        {
            if (building || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && go.activeInHierarchy == enable)
                {
                    if (enable) Enable(mb);
                    else if (mb.enabledNow) { mb.enabledNow = false; Call(mb, "OnDisable", null); }
                }
            foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.active) Propagate(child.gameObject, enable);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
            if (!mb.enabledNow && mb.gameObject.activeInHierarchy) { mb.enabledNow = true; Call(mb, "OnEnable", null); }
        }

        // Calls a script's method by name, private ones too; what it throws goes to the console and the frame goes on.
        internal static bool Call(MonoBehaviour mb, string method, object value)
        {
            MethodInfo m = null;
            for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= (value == null ? 0 : 1));
            if (m == null) return false;
            Guard(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }));
            return true;
        }

        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                string frame = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => !l.Contains("UnityEngine.") && !l.Contains("System.Reflection")) ?? "";
                Error(e.GetType().Name + ": " + e.Message + "\n" + frame.TrimEnd());
            }
        }

        internal static void Error(string text)
        {
            Errors++;
            Console(text);
        }

        internal static void Invoke(MonoBehaviour mb, string method, float seconds)
        {
            invokes.Add((mb, method, frame + Math.Max(0, (int)Math.Ceiling(seconds * FramesPerSecond - 0.001))));
        }

        internal static void Destroy(Object obj)
        {
            // In this stub, a component passed here destroys its whole GameObject, unlike Unity,
            // where Destroy on a component removes only that component.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null && !toDestroy.Contains(go)) toDestroy.Add(go);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Propagate(go, false);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            MarkDestroyed(go.transform);
        }

        static void MarkDestroyed(Transform t)
        {
            t.gameObject.destroyed = true;
            invokes.RemoveAll(i => i.target.gameObject == t.gameObject);
            foreach (Transform c in t.children) MarkDestroyed(c);
        }

        internal static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Object asset)) loaded[path] = asset = PrefabBuilder(path);
            return asset;
        }

        // Instantiate: a deep copy in the running scene; its scripts get Awake and OnEnable at once.
        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = CopyTree(original);
            copy.name = original.name + "(Clone)";
            // The copy is always made active here, unlike Unity, where an instance of an inactive
            // original is inactive too.
            copy.active = true;
            roots.Add(copy);
            Propagate(copy, true);
            return copy;
        }

        static GameObject CopyTree(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { active = original.active };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components) if (!(c is Transform)) copy.Attach(c.Copy());
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject).transform.SetParentQuiet(copy.transform);
            return copy;
        }
    }
}
