// Stand-in for the game engine's services (PlayerPrefs, Time, Input, Screen, SleepTimeout, Application,
// QualitySettings, GUI, WaitForSeconds, script attributes): the members the scripts call. Not the engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Saved values by key, kept in the file that the PLAYERPREFS_FILE environment variable names
    /// (playerprefs.txt in the current folder when it is unset), one "key, type, value" line each.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string[] f in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                        values[f[0]] = f[1] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                            : f[1] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
                return values;
            }
        }

        /// <summary>Drops the values read so far; the next access reads the file again.</summary>
        internal static void Forget() => values = null;

        static void Set(string key, object value)
        {
            if (Values.TryGetValue(key, out object old) && old.Equals(value)) return;
            values[key] = value;
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
                + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    public static class Time
    {
        internal const float step = 1 / 60f;
        public static float timeScale = 1;
        public static float deltaTime => step * timeScale;
    }

    public enum KeyCode { Escape, Space }

    /// <summary>Keys are the ones the host holds, by the engine's names: "up", "left", "space", "escape", "c".</summary>
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        public static Vector3 acceleration { get; internal set; }

        static string Name(KeyCode key) => key.ToString().ToLowerInvariant();
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !before.Contains(Name(key));
    }

    public static class Screen
    {
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        internal static string pending;
        internal static bool quit;
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) => pending = name;
        public static void Quit() => quit = true;
    }

    public static class QualitySettings
    {
        internal static int level = -1;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
    }

    /// <summary>Records what each pass draws; a button is pressed in the pass where the host clicks its label.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        public static Color color, contentColor;
        internal static List<string> drawn = new List<string>();
        internal static string clickLabel;
        internal static int clickNumber, seen;
        internal static bool clicked;

        public static bool Button(Rect position, string text)
        {
            drawn.Add("[" + text + "]");
            if (text != clickLabel || ++seen != clickNumber) return false;
            clicked = true;
            return true;
        }

        public static void Box(Rect position, string text)
        {
            if (text != "") drawn.Add(text);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class ExecuteInEditMode : Attribute { }
}
