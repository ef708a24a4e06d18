// Stand-in for the Unity engine's components and services that the game's scripts use: renderers,
// audio, camera, light, 2D colliders, Application, Screen, Time, Resources, PlayerPrefs, WWW,
// SceneManager and UI.Text. Not Unity's code; nothing is drawn or heard, the state is kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>What the source played last, and how many times it played.</summary>
        public AudioClip lastPlayed;
        public int playCount;

        public void Play()
        {
            // Unity would play the clip; this stub plays nothing and only records the clip and
            // counts the calls.
            lastPlayed = clip;
            playCount++;
        }
    }

    public class Camera : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector3 offset;

        Vector3 Center => transform.position + transform.rotation * Vector3.Scale(Scale, offset);
        internal Vector3 Scale
        {
            get
            {
                var s = Vector3.one;
                for (var t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
                return s;
            }
        }

        /// <summary>Half extents of the shape's world-space box, and its radius when it is a circle.</summary>
        internal virtual (float hx, float hy, float r) Extent() => (0, 0, 0);

        internal bool Overlaps(Collider2D other)
        {
            var (ax, ay, ar) = Extent(); var (bx, by, br) = other.Extent();
            Vector3 a = Center, b = other.Center;
            float dx = Math.Abs(a.x - b.x), dy = Math.Abs(a.y - b.y);
            if (ar > 0 && br > 0) return dx * dx + dy * dy < (ar + br) * (ar + br);
            if (ar > 0 || br > 0)
            {
                float hx = ar > 0 ? bx : ax, hy = ar > 0 ? by : ay, r = Math.Max(ar, br);
                float ox = Math.Max(0, dx - hx), oy = Math.Max(0, dy - hy);
                return ox * ox + oy * oy < r * r;
            }
            return dx < ax + bx && dy < ay + by;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector3 size = Vector3.one;

        internal override (float, float, float) Extent()
        {
            var s = Scale;
            float w = Math.Abs(size.x * s.x) / 2, h = Math.Abs(size.y * s.y) / 2;
            double z = transform.eulerAngles.z * Math.PI / 180;
            float c = (float)Math.Abs(Math.Cos(z)), n = (float)Math.Abs(Math.Sin(z));
            // Rotated boxes are widened to their world axis-aligned bounds, so they can overlap
            // here where Unity's exact test finds a gap: a unit box at 45 degrees gets half
            // extents of about 0.71, not 0.5.
            return (c * w + n * h, n * w + c * h, 0);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override (float, float, float) Extent()
        {
            var s = Scale;
            return (0, 0, radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)));
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Host.FixedStep;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        public static string persistentDataPath => Host.DataPath;
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        public static void LoadLevel(string name) => Host.RequestLoad(name);
        public static void LoadLevel(int index) => Host.RequestLoad(Host.BuildList[index]);

        /// <summary>No browser here: the address goes to the log and is remembered.</summary>
        public static void OpenURL(string url)
        {
            Host.LastOpenedUrl = url;
            Host.Log("OpenURL " + url);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        /// <summary>The asset of that name in the game's Resources folder, any extension; the same object each call; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (loaded.TryGetValue((typeof(T), path), out var found)) return (T)found;
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            // Only files directly in Resources match, so a path with a subfolder gives null here,
            // unlike Unity; a match yields an empty T that holds just the name, whatever the file
            // contains.
            if (!Directory.Exists(dir) || !Directory.EnumerateFiles(dir).Any(f => Path.GetFileNameWithoutExtension(f) == path)) return null;
            var asset = new T { name = path };
            loaded[(typeof(T), path)] = asset;
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        static readonly SaveFile<int> file = new SaveFile<int>("playerprefs.json");

        internal static void Forget() => file.Forget();
        public static bool HasKey(string key) => file.Values.ContainsKey(key);
        public static int GetInt(string key) => file.Values.TryGetValue(key, out var v) ? v : 0;
        /// <summary>
        /// Writes the whole file on every set, whereas Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        public static void SetInt(string key, int value) { file.Values[key] = value; file.Write(); }
        public static void DeleteKey(string key) { file.Values.Remove(key); file.Write(); }
    }

    /// <summary>Values under keys, read from a JSON file in persistentDataPath on first use and written back whole.</summary>
    internal class SaveFile<T>
    {
        readonly string name;
        Dictionary<string, T> values;

        public SaveFile(string name) { this.name = name; }

        string FilePath => Path.Combine(Host.DataPath, name);

        public Dictionary<string, T> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, T>>(File.ReadAllText(FilePath))
            : new Dictionary<string, T>();

        public void Forget() => values = null;
        public void Write() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }

    public class WWW
    {
        /// <summary>Form encoding: a space becomes '+', other reserved characters %XX.</summary>
        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public int fontSize = 14;
        public float lineSpacing = 1f;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToList()) l(); }
    }
}
