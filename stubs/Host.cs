// Stand-in for the Unity engine's host, the part a player's engine does and no script calls: the
// registered scenes and their loads, frames at a fixed step (Start, FixedUpdate with 2D triggers,
// Update, coroutines, tweens, end-of-frame destroys and loads), messages found by name, prefabs
// and Instantiate's copies, and the folder where saves live. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FixedStep = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static List<GameObject> made;
        static string[] buildList;
        static string pendingLoad;
        internal static bool building;
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Exceptions thrown from the scripts' messages, in order.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Every Debug.Log line and opened address, in order.</summary>
        public static readonly List<string> Logged = new List<string>();
        public static string LastOpenedUrl;
        internal static int FrameCount;
        public static string DataPath = Path.Combine(Path.GetTempPath(), "unity-standin-data");

        /// <summary>The build list, ProjectSettings/BuildScenes.txt beside the game: one scene a line, index from 0.</summary>
        public static string[] BuildList => buildList ??= File.ReadAllLines(
            Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "BuildScenes.txt")).Where(l => l.Trim() != "").ToArray();

        /// <summary>What the scene file holds: code that makes its objects and sets their inspector values.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Keeps an object made in a scene out of it; only Instantiate copies it in.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var g in Hierarchy(go))
            {
                objects.Remove(g);
                made?.Remove(g);
            }
            return go;
        }

        /// <summary>Destroys every object and forgets scenes (unless kept, as for a new run on the same saves), time, tweens, saves read, language and errors.</summary>
        public static void Reset(string dataPath, bool keepScenes = false)
        {
            foreach (var go in objects.ToList()) DestroyNow(go);
            if (!keepScenes) scenes.Clear();
            objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); touching.Clear();
            Errors.Clear(); Logged.Clear();
            pendingLoad = null; LastOpenedUrl = null; FrameCount = 0;
            Time.time = 0f; Time.deltaTime = FixedStep;
            SceneManagement.SceneManager.active = default;
            DG.Tweening.DOTween.Clear();
            I2.Loc.LocalizationManager.Clear();
            DataPath = dataPath;
            Directory.CreateDirectory(dataPath);
            ES2.Forget();
            PlayerPrefs.Forget();
        }

        internal static void Log(string line) => Logged.Add(line);

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (building) made.Add(go);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.doomed);

        static IEnumerable<GameObject> Hierarchy(GameObject go) =>
            new[] { go }.Concat(go.transform.children.SelectMany(c => Hierarchy(c.gameObject)));

        internal static void Wake(Component c)
        {
            if (c is Behaviour b && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
                if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (var g in Hierarchy(go).Where(g => g.activeInHierarchy).ToList())
                foreach (var c in g.components.ToList())
                    if (c is Behaviour b && b.awoken) { if (b.enabled) Send(b, "OnEnable"); }
                    else Wake(c);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var g in Hierarchy(go).ToList())
            {
                foreach (var c in g.components.OfType<Behaviour>().Where(b => b.awoken && b.enabled).ToList()) Send(c, "OnDisable");
                coroutines.RemoveAll(co => co.owner.gameObject == g);
            }
        }

        // ---- messages ----

        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1));
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        static bool Accepts(MethodInfo m, object arg)
        {
            var ps = m.GetParameters();
            return ps.Length == 0 || (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg));
        }

        /// <summary>Calls the script's method of that name that takes the argument, or takes nothing; a throw is recorded and the frame goes on.</summary>
        internal static bool Send(Behaviour b, string name, object arg = null, bool withArg = false)
        {
            if (b.doomed || b.destroyed) return false;
            var m = Methods(b.GetType(), name).FirstOrDefault(mi => withArg ? Accepts(mi, arg) : mi.GetParameters().Length == 0);
            if (m == null) return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Console.Error.WriteLine($"{b.GetType().Name}.{name}: {e.InnerException}");
            }
            return true;
        }

        internal static void SendMessage(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                received |= Send(b, name, arg, true);
            if (!received)
            {
                var e = new MissingMethodException($"SendMessage {name} has no receiver on {go.name}");
                Errors.Add(e);
                Console.Error.WriteLine(e.Message);
            }
        }

        static void Broadcast(string name, object arg = null, bool withArg = false, Func<MonoBehaviour, bool> when = null)
        {
            foreach (var go in Live().Where(g => g.activeInHierarchy).ToList())
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    if (go.activeInHierarchy && (when == null || when(b)))
                        Send(b, name, arg, withArg);
        }

        // ---- frames ----

        /// <summary>Runs frames at the fixed step: Start, FixedUpdate and triggers, Update, coroutines, tweens, then destroys and a scene load.</summary>
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                FrameCount++;
                // Each frame here is exactly one fixed step: deltaTime is always 0.02 and
                // FixedUpdate runs once per frame. In Unity, deltaTime follows real time and
                // FixedUpdate may run zero or several times in a frame.
                Time.deltaTime = FixedStep;
                Time.time += FixedStep;
                Broadcast("Start", when: b => b.enabled && b.awoken && !b.started && (b.started = true));
                Broadcast("FixedUpdate", when: b => b.enabled && b.started);
                Triggers();
                Broadcast("Update", when: b => b.enabled && b.started);
                foreach (var co in coroutines.ToList())
                    if (coroutines.Contains(co) && FrameCount >= co.resumeFrame && Time.time >= co.resumeAt - 1e-4f) Step(co);
                DG.Tweening.DOTween.Advance(FixedStep);
                EndOfFrame();
            }
        }

        public static void RunSeconds(float seconds) => Frame((int)Math.Ceiling(seconds / FixedStep - 1e-4));

        internal static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e)
            {
                Errors.Add(e);
                Console.Error.WriteLine($"{co.owner.GetType().Name} coroutine: {e}");
                more = false;
            }
            if (!more) { coroutines.Remove(co); return; }
            co.resumeFrame = FrameCount + 1;
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        static void EndOfFrame()
        {
            foreach (var o in destroyQueue.ToList())
            {
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
                else o.destroyed = true;
            }
            destroyQueue.Clear();
            if (pendingLoad != null) LoadScene(pendingLoad);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            if (go.activeInHierarchy)
                foreach (var b in go.components.OfType<Behaviour>().Where(b => b.awoken && b.enabled && !b.destroyed).ToList())
                {
                    b.doomed = false;
                    Send(b, "OnDisable");
                }
            coroutines.RemoveAll(co => co.owner.gameObject == go);
            go.destroyed = go.doomed = true;
            foreach (var c in go.components) c.destroyed = c.doomed = true;
            objects.Remove(go);
        }

        // ---- scenes ----

        internal static void RequestLoad(string name) => pendingLoad = name;

        /// <summary>Loads a scene now, as the end of a frame does: the objects not kept are destroyed, the scene's are made and woken, and every script gets OnLevelWasLoaded.</summary>
        public static void LoadScene(string name)
        {
            pendingLoad = null;
            int index = Array.IndexOf(BuildList, name);
            if (index < 0)
            {
                var e = new ArgumentException($"Scene '{name}' is not in the build list");
                Errors.Add(e);
                Console.Error.WriteLine(e.Message);
                return;
            }
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
            touching.Clear();
            SceneManagement.SceneManager.active = new SceneManagement.Scene(name, index);
            made = new List<GameObject>();
            building = true;
            try { if (scenes.TryGetValue(name, out var build)) build(); }
            finally { building = false; }
            var woken = made;
            made = null;
            foreach (var go in woken.Where(g => !g.destroyed && g.activeInHierarchy).ToList())
                foreach (var c in go.components.ToList()) Wake(c);
            Broadcast("OnLevelWasLoaded", index, true);
        }

        // ---- Instantiate ----

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copies = new List<Component>();
            GameObject Clone(GameObject src)
            {
                var dst = new GameObject(src.name) { tag = src.tag };
                if (!src.activeSelf) dst.SetActive(false);
                dst.transform.localPosition = src.transform.localPosition;
                dst.transform.localRotation = src.transform.localRotation;
                dst.transform.localScale = src.transform.localScale;
                map[src] = dst; map[src.transform] = dst.transform;
                foreach (var c in src.components.Where(c => !(c is Transform)))
                {
                    var copy = (Component)c.CloneShallow();
                    copy.gameObject = dst;
                    copy.destroyed = copy.doomed = false;
                    if (copy is Behaviour b) b.awoken = false;
                    if (copy is MonoBehaviour mb) mb.started = false;
                    dst.components.Add(copy);
                    map[c] = copy;
                    copies.Add(copy);
                }
                foreach (var child in src.transform.children)
                {
                    var t = Clone(child.gameObject).transform;
                    var keepLocal = t.localPosition;
                    t.SetParent(dst.transform);
                    t.localPosition = keepLocal;
                    t.localRotation = child.localRotation;
                }
                return dst;
            }
            bool wasBuilding = building;
            var root = Clone(original);
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (var c in copies) Remap(c, map);
            if (!wasBuilding && root.activeInHierarchy)
                foreach (var g in Hierarchy(root).Where(g => g.activeInHierarchy).ToList())
                    foreach (var c in g.components.ToList()) Wake(c);
            return root;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
                    else if (v is Array arr && !(v is string))
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var m) ? m : e);
                        f.SetValue(c, copy);
                    }
                }
        }

        // ---- 2D triggers ----

        static void Triggers()
        {
            var colliders = Live().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i]; var b = colliders[j];
                    // No Rigidbody2D is needed here for a trigger pair, unlike Unity, where one of
                    // the two colliders must have a Rigidbody2D for trigger messages to be sent.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    // Only OnTriggerStay2D and OnTriggerExit2D are sent here. The first overlap
                    // sends no OnTriggerEnter2D, unlike Unity, which sends it when contact begins.
                    SendAll(a.gameObject, "OnTriggerStay2D", b);
                    SendAll(b.gameObject, "OnTriggerStay2D", a);
                }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                if (!a.destroyed && !b.destroyed)
                {
                    SendAll(a.gameObject, "OnTriggerExit2D", b);
                    SendAll(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            touching = now;
        }

        static void SendAll(GameObject go, string name, object arg)
        {
            // Disabled scripts get no trigger messages here, unlike Unity, which sends trigger
            // messages to disabled MonoBehaviours as well.
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) Send(b, name, arg, true);
        }
    }
}
