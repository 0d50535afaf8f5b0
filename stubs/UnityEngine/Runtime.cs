// Plain stand-in for the Unity engine: time, input, screen and camera, logging, saved preferences,
// resources and JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        internal const float fixedDeltaTime = 0.02f;
        internal static float levelLoadTime;

        /// <summary>Scaled time: it stands while timeScale is 0.</summary>
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
        public static float timeSinceLevelLoad => time - levelLoadTime;
    }

    public enum KeyCode { LeftArrow = 276, RightArrow = 275 }

    /// <summary>Set by the host's part (Host.Press, Host.Release, Host.Key).</summary>
    public static class Input
    {
        internal static bool held, pressed;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// The screen has a fixed size of 480 by 800, while Unity reports the real window size.
        /// </summary>
        public static int width = 480;
        internal static int height = 800;
    }

    /// <summary>An orthographic camera; Camera.main is the active one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        Vector2 HalfView => new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize);

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(0.5f + offset.x / (2 * HalfView.x), 0.5f + offset.y / (2 * HalfView.y), offset.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position
            + new Vector3((position.x - 0.5f) * 2 * HalfView.x, (position.y - 0.5f) * 2 * HalfView.y, position.z);

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message);
        /// <summary>
        /// Warnings and errors go out the same way as plain logs, with no level kept, unlike Unity,
        /// which marks each with its severity.
        /// </summary>
        public static void LogWarning(object message) => Host.Write(message);
        public static void LogError(object message) => Host.Write(message);
        /// <summary>
        /// Draws nothing, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public class TextAsset : Object
    {
        public string text { get; }

        internal TextAsset(string text) => this.text = text;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.json beside the build; null when it is missing.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } as T : null;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Private fields marked SerializeField are not filled by System.Text.Json, while Unity's
        /// JsonUtility fills them.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public class YieldInstruction
    {
    }

    /// <summary>Waits in scaled time.</summary>
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal float resumeAt;
    }
}
