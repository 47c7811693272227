// Stand-in for the Unity engine: Time (frames of 1/60 s, scaled by timeScale), Input (keys
// pressed and released by the host) and KeyCode; SceneManager and Resources, which hand over
// to the scenes and assets that the host registered.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        // The clocks add up in double, as Unity's do: a float sum of 1/60 s frames drifts by a
        // frame within minutes and makes a 1 s Invoke fire a frame late.
        internal static double scaledTime;
        internal static double fixedTimeNow;
        internal static float frameDelta;
        internal static float unscaledDelta;
        internal static double realtime;
        internal static bool inFixedStep;
        internal static int frame;
        private static float scale = 1f;

        public const float fixedDeltaTime = 0.02f;

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDelta; }
        }

        public static float time
        {
            get { return (float)(inFixedStep ? fixedTimeNow : scaledTime); }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        public static float unscaledDeltaTime
        {
            get { return unscaledDelta; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)realtime; }
        }
    }

    /// <summary>The keys that the scripts read or the README's commands press.</summary>
    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        A = 97,
        D = 100,
        J = 106,
        P = 112,
        S = 115,
        W = 119,
        X = 120,
        Z = 122,
        Keypad0 = 256,
        Keypad1 = 257,
        Keypad4 = 260,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        LeftShift = 304,
        LeftControl = 306,
        Mouse0 = 323,
        Mouse1 = 324
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
        internal static readonly Dictionary<KeyCode, int> upFrame = new Dictionary<KeyCode, int>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return downFrame.TryGetValue(key, out int f) && f == Time.frame;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return upFrame.TryGetValue(key, out int f) && f == Time.frame;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
