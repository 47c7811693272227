// Stand-in for the Unity engine type UnityEngine.Matrix4x4 (a 4x4 float matrix, column
// vectors), with identity and TRS.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        public float m00, m10, m20, m30;
        public float m01, m11, m21, m31;
        public float m02, m12, m22, m32;
        public float m03, m13, m23, m33;

        public static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                m.m00 = 1f;
                m.m11 = 1f;
                m.m22 = 1f;
                m.m33 = 1f;
                return m;
            }
        }

        /// <summary>Translation, rotation and scale: scales first, then rotates, then moves.</summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 ax = q * new Vector3(1f, 0f, 0f);
            Vector3 ay = q * new Vector3(0f, 1f, 0f);
            Vector3 az = q * new Vector3(0f, 0f, 1f);
            Matrix4x4 m = new Matrix4x4();
            m.m00 = ax.x * s.x; m.m01 = ay.x * s.y; m.m02 = az.x * s.z; m.m03 = pos.x;
            m.m10 = ax.y * s.x; m.m11 = ay.y * s.y; m.m12 = az.y * s.z; m.m13 = pos.y;
            m.m20 = ax.z * s.x; m.m21 = ay.z * s.y; m.m22 = az.z * s.z; m.m23 = pos.z;
            m.m30 = 0f; m.m31 = 0f; m.m32 = 0f; m.m33 = 1f;
            return m;
        }
    }
}
