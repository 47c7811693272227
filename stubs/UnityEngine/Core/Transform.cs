// Stand-in for the Unity engine: Transform and RectTransform, a hierarchy with local and
// world position, rotation and scale.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 localPos = Vector3.zero;
        private Quaternion localRot = Quaternion.identity;
        private Vector3 localScl = new Vector3(1f, 1f, 1f);

        internal void CopyFrom(Transform other)
        {
            localPos = other.localPos;
            localRot = other.localRot;
            localScl = other.localScl;
            parentTransform = other.parentTransform;
            if (parentTransform != null)
            {
                parentTransform.children[parentTransform.children.IndexOf(other)] = this;
            }
            children.AddRange(other.children);
            foreach (Transform child in children)
            {
                child.parentTransform = this;
            }
        }

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScl;
                for (Transform p = parentTransform; p != null; p = p.parentTransform)
                {
                    s = new Vector3(s.x * p.localScl.x, s.y * p.localScl.y, s.z * p.localScl.z);
                }
                return s;
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null)
                {
                    return localPos;
                }
                return parentTransform.TransformPoint(localPos);
            }
            set
            {
                localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get
            {
                return parentTransform == null ? localRot : parentTransform.rotation * localRot;
            }
            set
            {
                localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 up
        {
            get { return rotation * new Vector3(0f, 1f, 0f); }
        }

        public Vector3 right
        {
            get { return rotation * new Vector3(1f, 0f, 0f); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws ArgumentOutOfRangeException from the list here, where
            // Unity throws a UnityException.
            return children[index];
        }

        public Matrix4x4 localToWorldMatrix
        {
            get { return Matrix4x4.TRS(position, rotation, lossyScale); }
        }

        // Through each level's own scale, rotation and position, as the matrices Unity chains do
        // (one product of scales and rotations goes wrong under a flipped or stretched parent).
        internal Vector3 TransformPoint(Vector3 local)
        {
            Vector3 p = localPos + localRot * new Vector3(local.x * localScl.x, local.y * localScl.y, local.z * localScl.z);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        internal Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = parentTransform == null ? world : parentTransform.InverseTransformPoint(world);
            Vector3 d = Quaternion.Inverse(localRot) * (p - localPos);
            return new Vector3(Div(d.x, localScl.x), Div(d.y, localScl.y), Div(d.z, localScl.z));
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public void SetParent(Transform newParent)
        {
            // Only setting the current parent again is ignored. Unity also refuses a parent that
            // is this transform or one of its descendants, and this stub does not check that.
            if (ReferenceEquals(newParent, parentTransform))
            {
                return;
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = owner.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            Vector3 parentScale = newParent == null ? new Vector3(1f, 1f, 1f) : newParent.lossyScale;
            localScl = new Vector3(Div(worldScale.x, parentScale.x), Div(worldScale.y, parentScale.y), Div(worldScale.z, parentScale.z));
            rotation = worldRot;
            position = worldPos;
            Engine.Reparented(owner, wasActive);
        }

        public void Rotate(Vector3 eulers)
        {
            localRot = localRot * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // Here anchoredPosition is just the x and y of localPosition. Unity measures it from
            // the anchor reference point, so the two differ unless that point coincides with the
            // parent's pivot.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
