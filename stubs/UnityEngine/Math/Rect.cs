// Stand-in for the Unity engine type UnityEngine.Rect (a 2D rectangle: x, y, width, height).
namespace UnityEngine
{
    public struct Rect
    {
        private float xMin;
        private float yMin;
        private float w;
        private float h;

        public Rect(float x, float y, float width, float height)
        {
            xMin = x;
            yMin = y;
            w = width;
            h = height;
        }

        public float x
        {
            get { return xMin; }
            set { xMin = value; }
        }

        public float y
        {
            get { return yMin; }
            set { yMin = value; }
        }

        public float width
        {
            get { return w; }
            set { w = value; }
        }

        public float height
        {
            get { return h; }
            set { h = value; }
        }
    }
}
