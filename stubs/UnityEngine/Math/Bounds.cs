// Stand-in for the Unity engine type UnityEngine.Bounds (an axis-aligned box), of which the
// scripts read only the size.
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 boxSize;

        public Bounds(Vector3 center, Vector3 size)
        {
            boxSize = size;
        }

        /// <summary>The total size of the box: twice the extents.</summary>
        public Vector3 size
        {
            get { return boxSize; }
        }
    }
}
