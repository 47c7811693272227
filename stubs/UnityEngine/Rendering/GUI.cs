// Stand-in for the Unity engine type UnityEngine.GUI (immediate-mode GUI): Label prints its
// text as a "[gui] ..." line, once each time the text at that place changes.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public static class GUI
    {
        private static readonly Dictionary<(float, float, float, float), string> shown = new Dictionary<(float, float, float, float), string>();

        public static Color color { get; set; } = Color.white;

        public static void Label(Rect position, string text)
        {
            text = text ?? "";
            (float, float, float, float) key = (position.x, position.y, position.width, position.height);
            if (shown.TryGetValue(key, out string last) && last == text)
            {
                return;
            }
            shown[key] = text;
            Engine.Output("[gui] " + text);
        }
    }
}
