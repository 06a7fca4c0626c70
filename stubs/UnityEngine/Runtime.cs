// Stand-in for the rest of Unity's runtime that the game calls: time, coroutine waits, saved
// settings, physics components (no physics), quality, audio, URLs, gizmos and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// deltaTime is writable here and is set by Engine.Frame; in Unity it is read-only.
        /// </summary>
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    // Kept in memory for the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public float drag;
        public float mass = 1;
        public Vector3 velocity;
    }

    public struct WheelHit
    {
    }

    // The host sets isGrounded: there is no physics to find the ground.
    public class WheelCollider : Collider
    {
        public bool isGrounded = true;

        public bool GetGroundHit(out WheelHit hit)
        {
            // The hit is always empty here, whereas Unity fills in the contact point, normal and
            // collider.
            hit = new WheelHit();
            return isGrounded;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }
    }

    public static class QualitySettings
    {
        static int level;

        /// <summary>
        /// The second argument is ignored and the level starts at 0; Unity starts from the
        /// project's default level.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // No browser: the address is recorded and printed.
    public static class Application
    {
        public static string openedURL;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL " + url);
        }
    }

    // No renderer: what is drawn is recorded.
    public static class Gizmos
    {
        public static Color color;
        public static Matrix4x4 matrix;
        public static readonly List<(string shape, Color color, Matrix4x4 matrix, Vector3 from, Vector3 size)> drawn = new List<(string, Color, Matrix4x4, Vector3, Vector3)>();

        public static void DrawRay(Vector3 from, Vector3 direction) => drawn.Add(("ray", color, matrix, from, direction));
        public static void DrawCube(Vector3 center, Vector3 size) => drawn.Add(("cube", color, matrix, center, size));
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
