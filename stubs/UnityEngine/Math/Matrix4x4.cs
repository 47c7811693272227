// Stand-in for the Unity engine type UnityEngine.Matrix4x4 (a 4x4 float matrix, column
// vectors), with identity and TRS.
using System.Globalization;
using System.Text;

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

        private float Get(int row, int column)
        {
            switch (row + column * 4)
            {
                case 0: return m00;
                case 1: return m10;
                case 2: return m20;
                case 3: return m30;
                case 4: return m01;
                case 5: return m11;
                case 6: return m21;
                case 7: return m31;
                case 8: return m02;
                case 9: return m12;
                case 10: return m22;
                case 11: return m32;
                case 12: return m03;
                case 13: return m13;
                case 14: return m23;
                default: return m33;
            }
        }

        public override string ToString()
        {
            NumberFormatInfo f = CultureInfo.InvariantCulture.NumberFormat;
            StringBuilder sb = new StringBuilder();
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    sb.Append(Get(row, col).ToString("F5", f));
                    sb.Append(col < 3 ? "\t" : "\n");
                }
            }
            return sb.ToString();
        }
    }
}
