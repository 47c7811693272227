// Stand-in for the Unity engine type UnityEngine.Camera: an orthographic camera looking down
// +z; Camera.main and WorldToScreenPoint onto a Screen.width x Screen.height screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> enabledCameras = new List<Camera>();

        /// <summary>Half the height of the view in world units.</summary>
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged "MainCamera" (failing that, the first enabled one).</summary>
        public static Camera main
        {
            get
            {
                enabledCameras.RemoveAll(c => !c);
                Camera first = null;
                foreach (Camera c in enabledCameras)
                {
                    if (!c.isActiveAndEnabled)
                    {
                        continue;
                    }
                    if (c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                    if (first == null)
                    {
                        first = c;
                    }
                }
                return first;
            }
        }

        /// <summary>
        /// Screen pixels of a world point: (0, 0) at the bottom left, (Screen.width,
        /// Screen.height) at the top right; z is the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = orthographicSize;
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            float sx = (local.x / halfWidth + 1f) * 0.5f * Screen.width;
            float sy = (local.y / halfHeight + 1f) * 0.5f * Screen.height;
            return new Vector3(sx, sy, local.z);
        }

        private void OnEnable()
        {
            if (!enabledCameras.Contains(this))
            {
                enabledCameras.Add(this);
            }
        }

        private void OnDisable()
        {
            enabledCameras.Remove(this);
        }
    }
}
