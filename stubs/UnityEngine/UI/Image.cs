// Stand-in for the Unity UI type UnityEngine.UI.Image: an image with a fill amount (health
// bars and the like); nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        private float fill = 1f;

        /// <summary>How much of the image is shown, from 0 to 1.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }
}
