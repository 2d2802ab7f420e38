// Stand-in for Unity's value types and static services: vectors, rotations, colours, time,
// PlayerPrefs (kept in memory), logging, random numbers, the device's loading spinner, the
// scene loader, yield instructions and the enums and attributes the game's scripts use.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    /// <summary>Unity's convention: Euler turns about Z, then X, then Y.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion Euler(Vector3 e)
        {
            const float half = (float)(Math.PI / 360);
            float cx = MathF.Cos(e.x * half), sx = MathF.Sin(e.x * half);
            float cy = MathF.Cos(e.y * half), sy = MathF.Sin(e.y * half);
            float cz = MathF.Cos(e.z * half), sz = MathF.Sin(e.z * half);
            return new Quaternion(0, sy, 0, cy) * new Quaternion(sx, 0, 0, cx) * new Quaternion(0, 0, sz, cz);
        }

        public Vector3 eulerAngles
        {
            get
            {
                const float deg = (float)(180 / Math.PI);
                float sinX = Math.Clamp(-2 * (y * z - w * x), -1f, 1f);
                Vector3 e = new Vector3(MathF.Asin(sinX), MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)),
                    MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))) * deg;
                return new Vector3((e.x + 360) % 360, (e.y + 360) % 360, (e.z + 360) % 360);
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0);
        public static Color blue => new Color(0, 0, 1);

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 and writable in this stub, where it never changes on its own; in Unity
        /// deltaTime is a read-only property that changes each frame.
        /// </summary>
        public static float deltaTime = 0.02f, time, timeScale = 1f;
    }

    public static class PlayerPrefs
    {
        static readonly System.Collections.Generic.Dictionary<string, int> values = new System.Collections.Generic.Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        /// <summary>
        /// Does nothing in this stub, and values live only in memory; Unity writes the preferences
        /// to disk.
        /// </summary>
        public static void Save() { }

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to the console in this stub; Unity sends the message to its own log and Console
        /// window.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int RandomRange(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum AndroidActivityIndicatorStyle { Large = 0 }

    /// <summary>The device's loading spinner: it keeps its style and whether it shows.</summary>
    public static class Handheld
    {
        public static AndroidActivityIndicatorStyle IndicatorStyle { get; internal set; }

        public static bool IndicatorShowing { get; internal set; }

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => IndicatorStyle = style;

        /// <summary>
        /// Only sets a flag in this stub; on a device Unity shows the spinner.
        /// </summary>
        public static void StartActivityIndicator() => IndicatorShowing = true;
    }

    public enum KeyCode { B = 98, I = 105, L = 108, P = 112, U = 117 }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class YieldInstruction
    {
        internal Func<bool> until;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        public float progress;
        public bool allowSceneActivation = true, isDone;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
            => Engine.pendingAsync = new AsyncOperation { scene = sceneName };

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
