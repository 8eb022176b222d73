// Stand-in for the Monosyne engine's rectangle in floats (Monosyne.RectangleF): position, size and the overlap of two.
using System;

namespace Monosyne
{
    public struct RectangleF
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public RectangleF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>The rectangle's centre.</summary>
        public Vector2D GetMidpoint() => new Vector2D(X + Width / 2f, Y + Height / 2f);

        /// <summary>The rectangle in whole units (each edge truncated).</summary>
        public Rectangle ToRectangle() => new Rectangle((int)X, (int)Y, (int)Width, (int)Height);

        /// <summary>The overlap of a and b (empty when they do not overlap).</summary>
        public static void Intersect(ref RectangleF a, ref RectangleF b, ref RectangleF result)
        {
            var left = Math.Max(a.X, b.X);
            var top = Math.Max(a.Y, b.Y);
            var right = Math.Min(a.X + a.Width, b.X + b.Width);
            var bottom = Math.Min(a.Y + a.Height, b.Y + b.Height);
            result = right > left && bottom > top ? new RectangleF(left, top, right - left, bottom - top) : default(RectangleF);
        }
    }
}
