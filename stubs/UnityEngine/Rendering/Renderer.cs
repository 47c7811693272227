// Stand-in for the Unity engine types UnityEngine.Renderer and UnityEngine.SpriteRenderer: no
// drawing, only the state the scripts read and write (colour, sprite, sorting layer) and the
// world bounds of the one-unit sprite quad.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private string sortingLayer = "Default";

        public string sortingLayerName
        {
            get { return sortingLayer; }
            set { sortingLayer = value ?? "Default"; }
        }

        /// <summary>
        /// The world-space axis-aligned box around the drawn quad: a 1 x 1 square scaled by
        /// lossyScale, rotated and placed by the transform.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                if (t == null)
                {
                    return new Bounds(Vector3.zero, Vector3.zero);
                }
                Vector3 s = t.lossyScale;
                Quaternion r = t.rotation;
                Vector3 hx = r * new Vector3(0.5f * s.x, 0f, 0f);
                Vector3 hy = r * new Vector3(0f, 0.5f * s.y, 0f);
                Vector3 extents = new Vector3(Math.Abs(hx.x) + Math.Abs(hy.x), Math.Abs(hx.y) + Math.Abs(hy.y), Math.Abs(hx.z) + Math.Abs(hy.z));
                return new Bounds(t.position, extents * 2f);
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        private Color spriteColor = Color.white;
        private Sprite currentSprite;

        public Color color
        {
            get { return spriteColor; }
            set { spriteColor = value; }
        }

        public Sprite sprite
        {
            get { return currentSprite; }
            set { currentSprite = value; }
        }
    }
}
