// A stand-in for the game engine, which is not here: its values, input and clock. The example sets
// Input and Time for each frame, as the engine would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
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

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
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

        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0, 1); }
        }

        public static Color blue
        {
            get { return new Color(0, 0, 1, 1); }
        }

        public static Color black
        {
            get { return new Color(0, 0, 0, 1); }
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Unity's Time.deltaTime is a read-only property; here it is a plain field, which the
        /// example sets each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Tab
    }

    /// <summary>
    /// Keys go by their lower-case names, and mouse button n by "mouse n".
    /// </summary>
    public static class Input
    {
        public static HashSet<string> keys = new HashSet<string>();
        public static HashSet<string> keysDown = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static bool GetKey(string name)
        {
            return keys.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return keysDown.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString().ToLowerInvariant());
        }

        public static float GetAxis(string axisName)
        {
            // An axis with no value this frame reads 0 in this stub, unlike Unity, which throws an
            // ArgumentException for an axis that is not set up.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetMouseButton(int button)
        {
            return GetKey("mouse " + button);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown("mouse " + button);
        }
    }
}
