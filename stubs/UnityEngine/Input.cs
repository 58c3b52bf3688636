// Stand-in for the Unity engine: Input, Time, Debug, Application and Gizmos. The pad state is set
// by the host's commands through StandIn.Engine; Debug goes to stderr (Unity's log).
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static readonly string[] definedAxes =
            { "DPadX1", "DPadX2", "DPadX3", "DPadX4", "DPadY1", "DPadY2", "DPadY3", "DPadY4", "X-Axis", "Y-Axis" };

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);

        /// <summary>The one virtual button the scripts use; "Jump" is on the space key.</summary>
        public static bool GetButtonDown(string buttonName)
        {
            if (buttonName != "Jump") throw new ArgumentException("Input Button " + buttonName + " is not setup.");
            return down.Contains(KeyCode.Space);
        }

        public static float GetAxis(string axisName)
        {
            if (Array.IndexOf(definedAxes, axisName) < 0)
                throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            return axes.TryGetValue(axisName, out float v) ? v : 0;
        }
    }

    public static class Time
    {
        public const float step = 0.02f;
        /// <summary>
        /// The step is used as deltaTime too, so every frame lasts 0.02 seconds here; in Unity
        /// deltaTime is the measured frame time, and only fixedDeltaTime defaults to 0.02.
        /// </summary>
        public static float deltaTime => step;
        public static float fixedDeltaTime => step;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// Only prints the address as a line of output; Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("url " + url);
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
