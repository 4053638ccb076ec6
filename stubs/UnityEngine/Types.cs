// Stand-in for the Unity engine's value types, assets, renderers, input, time, randomness,
// logging, resources, PlayerPrefs and the Android bridge: only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // Keeps the name of the state that was last played or triggered.
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public string state = "";
        public void Play(string stateName) { state = stateName; }
        public void SetTrigger(string triggerName) { state = triggerName; }
    }

    // The sound device's stand-in: a played clip is printed by name.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + (clip == null ? "none" : clip.name)); }
    }

    public class Camera : Behaviour
    {
        internal const float width = 1280, height = 720;
        public float orthographicSize = 5;
        public static Camera main
        {
            get { return Engine.objects.Where(g => g.inScene && g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(); }
        }
        /// <summary>
        /// Divides by a fixed 1280 by 720 screen, unlike Unity, which uses the real screen size in
        /// pixels.
        /// </summary>
        public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / width, position.y / height, 0); }
    }

    // A box at the object's position plus offset.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1), offset;
        /// <summary>
        /// Ignores the transform's scale and rotation, unlike Unity's box collider, which scales
        /// and turns with its transform.
        /// </summary>
        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position + offset, b = other.transform.position + other.offset;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }
    public class BoxCollider2D : Collider2D { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForEndOfFrame { }

    public enum KeyCode { Escape, O, P }

    // Set by the host for one frame.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseHeld;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// This is the same as GetKeyDown here, since a key is held for a single frame. In Unity,
        /// GetKey stays true every frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// The button index is ignored, unlike Unity, where 0, 1 and 2 are separate buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return mouseDown; }
        public static bool GetMouseButton(int button) { return mouseHeld; }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.now - Engine.last; } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Engine.Quit(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) { return assets.TryGetValue(path, out var asset) ? asset : null; }

        // The host registers an asset; a GameObject leaves the scene and lives only as a template.
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject g) Detach(g);
        }
        static void Detach(GameObject g)
        {
            g.inScene = false;
            foreach (var child in g.transform.children) Detach(child.gameObject);
        }
    }

    // Kept in a file, one "key<TAB>value" line each; the host sets path before the scene loads.
    public static class PlayerPrefs
    {
        static readonly CultureInfo invariant = CultureInfo.InvariantCulture;
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values = File.Exists(value) ? File.ReadAllLines(value).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
        }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, invariant, out var i) ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, invariant, out var f) ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value.ToString(invariant); }
        public static void SetFloat(string key, float value) { values[key] = value.ToString("R", invariant); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    // The Android activity's stand-in: each call is printed. Being the billing side too, it
    // answers unpaid: it never calls a purchase's success back.
    public class AndroidJavaObject
    {
        public void CallStatic(string methodName, params object[] args) { Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args) + ")"); }
        public T CallStatic<T>(string methodName, params object[] args) { CallStatic(methodName, args); return default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public T GetStatic<T>(string fieldName)
        {
            // Anything but the current activity gives default, null for a reference type, where
            // Unity would read the real Java field.
            return className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T)(object)new AndroidJavaObject() : default(T);
        }
    }
}
