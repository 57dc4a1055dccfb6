// Stand-in for the Unity engine (not Unity's code): random numbers, the log, keyboard input, the
// camera, level loading and the inspector's tooltip, as the game's scripts and the host use them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>An int from min up to max, max excluded; min when max is not above it.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    /// <summary>Writes to standard error, as Unity's player log.</summary>
    public static class Debug
    {
        public static void LogWarning(object message)
        {
            System.Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            System.Console.Error.WriteLine(string.Format(format, args));
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            System.Console.Error.WriteLine("Error: " + string.Format(format, args));
        }
    }

    public enum KeyCode
    {
        Escape, Space, LeftShift, RightShift, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    /// <summary>The host says which keys go down and which come up in each frame; there is no touch screen.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> Up = new HashSet<KeyCode>();

        public static bool anyKeyDown
        {
            get { return Down.Count > 0; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Up.Contains(key);
        }
    }

    public class Camera
    {
        public static Camera main;

        public float aspect;
        public float orthographicSize = 5;
    }

    /// <summary>A load or quit asked for in a frame is taken up by the host when the frame ends.</summary>
    public static class Application
    {
        /// <summary>The scenes in the build, by index; the host names them.</summary>
        internal static string[] levels = new string[0];
        internal static int levelToLoad = -1;
        internal static bool quitting;

        public static int loadedLevel;

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        public static void LoadLevel(string name)
        {
            int index = System.Array.IndexOf(levels, name);
            if (index < 0)
            {
                Debug.LogErrorFormat("Level '{0}' couldn't be loaded because it has not been added to the build settings.", name);
                return;
            }
            LoadLevel(index);
        }

        public static void Quit()
        {
            quitting = true;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TooltipAttribute : System.Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }
}
