// Stand-in for the Unity UI type UnityEngine.UI.Text: a text label. Nothing is drawn; each
// change of the text is printed as a "[text] <GameObject name>: <text>" line.
using UnityStandIn;

namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private string content = "";
        private int size = 14;

        public virtual string text
        {
            get { return content; }
            set
            {
                string next = value ?? "";
                if (next == content)
                {
                    return;
                }
                content = next;
                Engine.Output("[text] " + name + ": " + content);
            }
        }

        public int fontSize
        {
            get { return size; }
            set { size = value; }
        }
    }
}
