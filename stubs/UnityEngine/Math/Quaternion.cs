// Stand-in for the Unity engine type UnityEngine.Quaternion: Euler (Unity's order: z first,
// then x, then y), eulerAngles, products and Inverse as Unity defines them.
using System;
namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>
        /// Rotation by z degrees about the z axis, then x about the x axis, then y about the y
        /// axis (each about the fixed world axes).
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double hx = x * (Math.PI / 180.0) * 0.5;
            double hy = y * (Math.PI / 180.0) * 0.5;
            double hz = z * (Math.PI / 180.0) * 0.5;
            double sx = Math.Sin(hx), cx = Math.Cos(hx);
            double sy = Math.Sin(hy), cy = Math.Cos(hy);
            double sz = Math.Sin(hz), cz = Math.Cos(hz);
            // qy * qx * qz, expanded.
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }

        /// <summary>The Euler angles (degrees, Unity's z-x-y order) this rotation is made of.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                double qx = x, qy = y, qz = z, qw = w;
                double n = qx * qx + qy * qy + qz * qz + qw * qw;
                double s = n > 0.0 ? 2.0 / n : 0.0;
                double m00 = 1.0 - s * (qy * qy + qz * qz);
                double m02 = s * (qx * qz + qw * qy);
                double m10 = s * (qx * qy + qw * qz);
                double m11 = 1.0 - s * (qx * qx + qz * qz);
                double m12 = s * (qy * qz - qw * qx);
                double m20 = s * (qx * qz - qw * qy);
                double m22 = 1.0 - s * (qx * qx + qy * qy);

                double ex, ey, ez;
                double sinX = -m12;
                if (sinX >= 0.999999)
                {
                    ex = Math.PI / 2.0;
                    ey = Math.Atan2(-m20, m00);
                    ez = 0.0;
                }
                else if (sinX <= -0.999999)
                {
                    ex = -Math.PI / 2.0;
                    ey = Math.Atan2(-m20, m00);
                    ez = 0.0;
                }
                else
                {
                    ex = Math.Asin(sinX);
                    ey = Math.Atan2(m02, m22);
                    ez = Math.Atan2(m10, m11);
                }
                const double toDeg = 180.0 / Math.PI;
                return new Vector3(MakePositive((float)(ex * toDeg)), MakePositive((float)(ey * toDeg)), MakePositive((float)(ez * toDeg)));
            }
        }

        // Unity's wrap into [0, 360): values within a hair below 0 (or of 360) read as about 0.
        private static float MakePositive(float angle)
        {
            const float negativeFlip = -0.0001f * Mathf.Rad2Deg;
            const float positiveFlip = 360f + negativeFlip;
            if (angle < negativeFlip)
            {
                angle += 360f;
            }
            else if (angle > positiveFlip)
            {
                angle -= 360f;
            }
            else if (angle == 0f)
            {
                angle = 0f; // no negative zero
            }
            return angle;
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (n <= 0f)
            {
                return new Quaternion(-q.x, -q.y, -q.z, q.w);
            }
            float inv = 1f / n;
            return new Quaternion(-q.x * inv, -q.y * inv, -q.z * inv, q.w * inv);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
            float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * v.x + (xy - wz) * v.y + (xz + wy) * v.z,
                (xy + wz) * v.x + (1f - (xx + zz)) * v.y + (yz - wx) * v.z,
                (xz - wy) * v.x + (yz + wx) * v.y + (1f - (xx + yy)) * v.z);
        }
    }
}
