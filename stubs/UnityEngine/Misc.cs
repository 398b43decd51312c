// Stand-ins for Unity's small types (Debug, Mathf, Random, Time, Input, SerializeField,
// ScriptableObject), part of the plain stand-in engine that lets the scripts run without Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// max is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<string> pressed = new HashSet<string>();

        public static bool GetButtonDown(string buttonName)
        {
            return pressed.Contains(buttonName);
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class ScriptableObject : Object
    {
    }
}
