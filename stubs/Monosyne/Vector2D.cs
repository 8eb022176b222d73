// Stand-in for the Monosyne engine's 2D vector: a value pair with the arithmetic, interpolation and angle the
// engine's callers use.
using System;

namespace Monosyne
{
    public struct Vector2D : IEquatable<Vector2D>
    {
        public float X;
        public float Y;

        public Vector2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>A copy of the given vector.</summary>
        public Vector2D(Vector2D other)
            : this(other.X, other.Y)
        {
        }

        /// <summary>The vector of a point (a touch position).</summary>
        public Vector2D(Point point) : this(point.X, point.Y)
        {
        }

        public static Vector2D Zero => new Vector2D(0, 0);

        public static Vector2D One => new Vector2D(1, 1);

        /// <summary>Both coordinates infinite: callers use it to mean "not set".</summary>
        public static Vector2D Infinity => new Vector2D(float.PositiveInfinity, float.PositiveInfinity);

        public static Vector2D operator +(Vector2D a, Vector2D b) => new Vector2D(a.X + b.X, a.Y + b.Y);

        public static Vector2D operator -(Vector2D a, Vector2D b) => new Vector2D(a.X - b.X, a.Y - b.Y);

        public static Vector2D Subtract(Vector2D a, Vector2D b) => a - b;

        public static Vector2D Add(Vector2D a, Vector2D b) => a + b;

        public static Vector2D operator *(Vector2D a, float k) => new Vector2D(a.X * k, a.Y * k);

        public static Vector2D operator *(float k, Vector2D a) => a * k;

        /// <summary>The vectors multiplied component by component (a size scaled per axis).</summary>
        public static Vector2D operator *(Vector2D a, Vector2D b) => new Vector2D(a.X * b.X, a.Y * b.Y);

        public static bool operator ==(Vector2D a, Vector2D b) => a.Equals(b);

        public static bool operator !=(Vector2D a, Vector2D b) => !a.Equals(b);

        /// <summary>The point at fraction t of the way from a to b.</summary>
        public static Vector2D LinearInterpolation(Vector2D a, Vector2D b, float t) => a + (b - a) * t;

        /// <summary>Whether both coordinates are finite numbers (Infinity marks "no position").</summary>
        public static bool IsValid(ref Vector2D v) =>
            !float.IsNaN(v.X) && !float.IsInfinity(v.X) && !float.IsNaN(v.Y) && !float.IsInfinity(v.Y);

        /// <summary>As LinearInterpolation, the vectors and the result passed by reference.</summary>
        public static void LinearInterpolation(ref Vector2D a, ref Vector2D b, float t, out Vector2D result) => result = a + (b - a) * t;

        /// <summary>The direction from a to b, in radians.</summary>
        public static float Distance(Vector2D a, Vector2D b) => (float)Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));

        /// <summary>The square of the distance between the two points.</summary>
        public static float DistanceSquared(Vector2D a, Vector2D b) => (b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y);

        /// <summary>The vector scaled to length one (the zero vector stays zero).</summary>
        public static Vector2D Normalize(Vector2D v)
        {
            var length = (float)Math.Sqrt(v.X * v.X + v.Y * v.Y);
            return length == 0 ? v : new Vector2D(v.X / length, v.Y / length);
        }

        /// <summary>Where the segments a1-a2 and b1-b2 cross, if they do.</summary>
        public static bool Intersection(ref Vector2D a1, ref Vector2D a2, ref Vector2D b1, ref Vector2D b2, ref Vector2D result)
        {
            float rx = a2.X - a1.X, ry = a2.Y - a1.Y, sx = b2.X - b1.X, sy = b2.Y - b1.Y;
            float denominator = rx * sy - ry * sx;
            if (Math.Abs(denominator) < 1e-6f)
                return false;
            float qx = b1.X - a1.X, qy = b1.Y - a1.Y;
            float t = (qx * sy - qy * sx) / denominator;
            float u = (qx * ry - qy * rx) / denominator;
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return false;
            result = new Vector2D(a1.X + t * rx, a1.Y + t * ry);
            return true;
        }

        public static float Angle(ref Vector2D a, ref Vector2D b) => (float)Math.Atan2(b.Y - a.Y, b.X - a.X);

        /// <summary>The angle (radians) of the way from this point to the other.</summary>
        public float Angle(Vector2D other) => Angle(ref this, ref other);

        public static Vector2D Multiply(Vector2D value, float factor) => new Vector2D(value.X * factor, value.Y * factor);

        public bool Equals(Vector2D other) => X.Equals(other.X) && Y.Equals(other.Y);

        public override bool Equals(object obj) => obj is Vector2D other && Equals(other);

        public override int GetHashCode() => (X.GetHashCode() * 397) ^ Y.GetHashCode();

        public override string ToString() => $"({X}, {Y})";
    }
}
