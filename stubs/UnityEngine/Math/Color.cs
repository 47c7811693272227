// Stand-in for the Unity engine type UnityEngine.Color (RGBA floats): constants, Lerp,
// HSVToRGB, and the implicit conversions to and from Vector4.
using System;
namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }

        public static Color green
        {
            get { return new Color(0f, 1f, 0f, 1f); }
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }

        /// <summary>Interpolates every channel; t is clamped to [0, 1].</summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        /// <summary>An opaque colour from hue, saturation and value, each in [0, 1].</summary>
        public static Color HSVToRGB(float H, float S, float V)
        {
            return HSVToRGB(H, S, V, true);
        }

        public static Color HSVToRGB(float H, float S, float V, bool hdr)
        {
            Color c = white;
            if (S == 0f)
            {
                c.r = V;
                c.g = V;
                c.b = V;
                return c;
            }
            if (V == 0f)
            {
                c.r = 0f;
                c.g = 0f;
                c.b = 0f;
                return c;
            }
            float h6 = H * 6f;
            int sector = (int)Math.Floor(h6);
            float f = h6 - sector;
            float p = V * (1f - S);
            float q = V * (1f - S * f);
            float t = V * (1f - S * (1f - f));
            switch (sector)
            {
                case 0:
                case 6:
                    c.r = V; c.g = t; c.b = p;
                    break;
                case 1:
                    c.r = q; c.g = V; c.b = p;
                    break;
                case 2:
                    c.r = p; c.g = V; c.b = t;
                    break;
                case 3:
                    c.r = p; c.g = q; c.b = V;
                    break;
                case 4:
                    c.r = t; c.g = p; c.b = V;
                    break;
                case 5:
                case -1:
                    c.r = V; c.g = p; c.b = q;
                    break;
            }
            if (!hdr)
            {
                c.r = Mathf.Clamp01(c.r);
                c.g = Mathf.Clamp01(c.g);
                c.b = Mathf.Clamp01(c.b);
            }
            return c;
        }

        public static implicit operator Vector4(Color c)
        {
            return new Vector4(c.r, c.g, c.b, c.a);
        }

        public static implicit operator Color(Vector4 v)
        {
            return new Color(v.x, v.y, v.z, v.w);
        }
    }
}
