// Stand-in for the Unity engine's runtime services (Time, Input, Screen, Application, Debug, Random,
// Mathf, KeyCode, the attributes): only what this game's scripts call, fed by the host through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return Engine.Step; } }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Escape = 27
    }

    /// <summary>Input lasts one frame, but the mouse position, which stays where the host left it.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly bool[] held = new bool[3];
        internal static readonly bool[] down = new bool[3];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string inputString = string.Empty;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            // EndFrame clears this with the down flags, so a held button reads true only on the
            // frame the host pressed it; in Unity it stays true while the button is held.
            return held[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down[button];
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        internal static void Press(int button)
        {
            down[button] = held[button] = true;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            Array.Clear(held, 0, held.Length);
            Array.Clear(down, 0, down.Length);
            axes.Clear();
            inputString = string.Empty;
        }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 600;
        public static int sleepTimeout;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Applied at once and the fullscreen flag is ignored; Unity applies the new resolution
            // at the end of the current frame.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static void Quit()
        {
            Engine.HasQuit = true;
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static int seed
        {
            set { generator = new System.Random(value); }
        }

        public static int Range(int min, int max)
        {
            return min < max ? generator.Next(min, max) : min;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
