// Stand-in for the Unity engine type UnityEngine.Bounds (an axis-aligned box: center and size).
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 boxCenter;
        private Vector3 boxExtents;

        public Bounds(Vector3 center, Vector3 size)
        {
            boxCenter = center;
            boxExtents = size * 0.5f;
        }

        public Vector3 center
        {
            get { return boxCenter; }
            set { boxCenter = value; }
        }

        /// <summary>The total size of the box: twice the extents.</summary>
        public Vector3 size
        {
            get { return boxExtents * 2f; }
            set { boxExtents = value * 0.5f; }
        }

        public Vector3 extents
        {
            get { return boxExtents; }
            set { boxExtents = value; }
        }

        public override string ToString()
        {
            return "Center: " + boxCenter + ", Extents: " + boxExtents;
        }
    }
}
