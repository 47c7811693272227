// Stand-in for the Unity UI type UnityEngine.UI.Graphic: the base of the UI elements that
// draw, here only keeping their colour.
namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        private Color graphicColor = Color.white;

        public virtual Color color
        {
            get { return graphicColor; }
            set { graphicColor = value; }
        }
    }
}
