// Stand-in for the Unity engine type UnityEngine.Vector3 (a 3D vector of floats): the
// constants, magnitude, MoveTowards, Lerp, SmoothDamp and Distance as Unity defines them.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        private const float kEpsilon = 0.00001f;

        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
            z = 0f;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 forward
        {
            get { return new Vector3(0f, 0f, 1f); }
        }

        public static Vector3 right
        {
            get { return new Vector3(1f, 0f, 0f); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get
            {
                float mag = magnitude;
                if (mag > kEpsilon)
                {
                    return new Vector3(x / mag, y / mag, z / mag);
                }
                return zero;
            }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x;
            float dy = a.y - b.y;
            float dz = a.z - b.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x;
            float dy = target.y - current.y;
            float dz = target.z - current.z;
            float sqDist = dx * dx + dy * dy + dz * dz;
            if (sqDist == 0f || (maxDistanceDelta >= 0f && sqDist <= maxDistanceDelta * maxDistanceDelta))
            {
                return target;
            }
            float dist = (float)Math.Sqrt(sqDist);
            return new Vector3(current.x + dx / dist * maxDistanceDelta,
                               current.y + dy / dist * maxDistanceDelta,
                               current.z + dz / dist * maxDistanceDelta);
        }

        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            return SmoothDamp(current, target, ref currentVelocity, smoothTime, float.PositiveInfinity, Time.deltaTime);
        }

        /// <summary>
        /// A critically damped spring towards target: the velocity is carried between calls and
        /// the result never overshoots the target.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
        {
            smoothTime = Mathf.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float k = omega * deltaTime;
            float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);

            Vector3 change = current - target;
            Vector3 goal = target;

            // The distance covered is limited to maxSpeed * smoothTime.
            float maxChange = maxSpeed * smoothTime;
            float sqLen = change.x * change.x + change.y * change.y + change.z * change.z;
            if (sqLen > maxChange * maxChange)
            {
                float len = (float)Math.Sqrt(sqLen);
                change = new Vector3(change.x / len * maxChange, change.y / len * maxChange, change.z / len * maxChange);
            }
            target = current - change;

            Vector3 temp = new Vector3((currentVelocity.x + omega * change.x) * deltaTime,
                                       (currentVelocity.y + omega * change.y) * deltaTime,
                                       (currentVelocity.z + omega * change.z) * deltaTime);
            currentVelocity = new Vector3((currentVelocity.x - omega * temp.x) * decay,
                                          (currentVelocity.y - omega * temp.y) * decay,
                                          (currentVelocity.z - omega * temp.z) * decay);
            Vector3 output = new Vector3(target.x + (change.x + temp.x) * decay,
                                         target.y + (change.y + temp.y) * decay,
                                         target.z + (change.z + temp.z) * decay);

            // Past the goal: stop exactly on it.
            Vector3 toGoal = goal - current;
            Vector3 beyond = output - goal;
            if (toGoal.x * beyond.x + toGoal.y * beyond.y + toGoal.z * beyond.z > 0f)
            {
                output = goal;
                currentVelocity = new Vector3((output.x - goal.x) / deltaTime,
                                              (output.y - goal.y) / deltaTime,
                                              (output.z - goal.z) / deltaTime);
            }
            return output;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            NumberFormatInfo f = CultureInfo.InvariantCulture.NumberFormat;
            return "(" + x.ToString("F2", f) + ", " + y.ToString("F2", f) + ", " + z.ToString("F2", f) + ")";
        }
    }
}
