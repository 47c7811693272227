// Stand-in for the Unity engine type UnityEngine.Debug: Log and LogError print a line through
// the engine's output.
using UnityStandIn;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Output(Text(message));
        }

        public static void LogError(object message)
        {
            Engine.Output("ERROR: " + Text(message));
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
