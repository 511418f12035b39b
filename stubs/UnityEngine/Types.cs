// Stand-in for the Unity engine: value types (vectors, colours, rects), attributes, and the platform
// classes (Time, Application, PlayerPrefs, Screen, SystemInfo, Input, Debug, Camera). State that a device
// would supply is set by the host through EngineHost.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static Vector2 one
        {
            get { return new Vector2(1, 1); }
        }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    // Kept as the Euler angles it was made from; only Euler and Transform.Rotate make one.
    public struct Quaternion
    {
        internal Vector3 m_Euler;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { m_Euler = euler };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black
        {
            get { return new Color(0, 0, 0, 1); }
        }

        public static Color blue
        {
            get { return new Color(0, 0, 1, 1); }
        }

        public static Color clear
        {
            get { return new Color(0, 0, 0, 0); }
        }

        internal static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        /// <summary>
        /// Compares the four channels exactly, whereas Unity also treats colours that differ by
        /// less than a tiny tolerance as equal.
        /// </summary>
        public static bool operator ==(Color lhs, Color rhs)
        {
            return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
        }

        public static bool operator !=(Color lhs, Color rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object other)
        {
            return other is Color c && c == this;
        }

        public override int GetHashCode()
        {
            return (r, g, b, a).GetHashCode();
        }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x { get; set; }

        public float y { get; set; }

        public float width { get; set; }

        public float height { get; set; }

        public float xMax
        {
            get { return x + width; }
            set { width = value - x; }
        }

        public float yMax
        {
            get { return y + height; }
            set { height = value - y; }
        }

        public Vector2 size
        {
            get { return new Vector2(width, height); }
            set { width = value.x; height = value.y; }
        }
    }

    [Serializable]
    public class RectOffset
    {
        public int left { get; set; }

        public int right { get; set; }

        public int top { get; set; }

        public int bottom { get; set; }
    }

    public struct Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static float Min(params float[] values)
        {
            float min = values.Length > 0 ? values[0] : 0;
            foreach (float v in values)
            {
                min = Math.Min(min, v);
            }
            return min;
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float Lerp(float a, float b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
        }
    }

    // The clock runs on frames: the host gives each frame's length (real time in the player).
    public static class Time
    {
        internal static float s_Time;
        internal static float s_DeltaTime;

        public static float time
        {
            get { return s_Time; }
        }

        public static float deltaTime
        {
            get { return s_DeltaTime; }
        }

        /// <summary>
        /// Returns the same sum of frame lengths as time, whereas Unity counts real seconds since
        /// startup, independent of frames.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return s_Time; }
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        internal static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin");
        internal static NetworkReachability s_Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// A fixed identifier, whereas Unity reports the one set in the player settings.
        /// </summary>
        internal static string s_BundleIdentifier = "com.example.client";

        public static NetworkReachability internetReachability
        {
            get { return s_Reachability; }
        }

        public static string bundleIdentifier
        {
            get { return s_BundleIdentifier; }
        }

        public static string persistentDataPath
        {
            get { return s_PersistentDataPath; }
        }

        public static string temporaryCachePath
        {
            get { return Path.Combine(s_PersistentDataPath, "cache"); }
        }

        public static void Quit()
        {
            // Only raises the host's flag and the process keeps running, whereas Unity closes the
            // player.
            EngineHost.QuitRequested = true;
        }
    }

    // Saved as key<TAB>value lines in PlayerPrefs.txt in the data folder.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                            {
                                s_Values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        internal static void Reload()
        {
            s_Values = null;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            // Every set writes the whole file at once, whereas Unity keeps changes in memory until
            // Save or quit.
            Values[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Parses the stored text, so a number stored with SetString reads back as an int,
            // whereas Unity gives the default for a key stored as a string.
            return int.TryParse(GetString(key, null), out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return float.TryParse(GetString(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in Values)
            {
                sb.Append(pair.Key).Append('\t').Append(pair.Value.Replace("\\", "\\\\").Replace("\n", "\\n")).Append('\n');
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, sb.ToString());
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size, whereas Unity reports the real screen.
        /// </summary>
        internal static int s_Width = 720;
        internal static int s_Height = 1280;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel
        {
            // The host machine's name, whereas Unity reports the device's model.
            get { return Environment.MachineName; }
        }

        public static string operatingSystem
        {
            get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; }
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    // Pointer state for the current frame, set by the host (EngineHost.SetInput).
    public static class Input
    {
        internal static Vector3 s_MousePosition;
        internal static bool s_Down;
        internal static bool s_Up;
        internal static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }

        public static int touchCount
        {
            get { return s_Touches.Length; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can report true here, whereas Unity also answers for buttons 1 and 2.
            return button == 0 && s_Down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_Up;
        }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public sealed class Camera : Behaviour
    {
        private static Camera s_Main;

        public static Camera main
        {
            get
            {
                // Creates a camera on first use, whereas Unity looks for an enabled camera tagged
                // MainCamera and gives null if there is none.
                if (!s_Main)
                {
                    s_Main = new GameObject("Main Camera", false).AddComponent<Camera>();
                }
                return s_Main;
            }
        }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            // Tests the rect offset by the position alone, ignoring rotation and scale, which
            // Unity takes into account.
            Vector3 p = rect.position;
            Rect r = rect.rect;
            return screenPoint.x >= p.x + r.x && screenPoint.x <= p.x + r.xMax
                && screenPoint.y >= p.y + r.y && screenPoint.y <= p.y + r.yMax;
        }

        // The UI is laid out in screen units, so a world point is its own screen point.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return worldPoint;
        }
    }
}
