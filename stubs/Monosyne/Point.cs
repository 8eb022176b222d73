// Stand-in for the Monosyne engine's integer point (a touch position on the screen).
namespace Monosyne
{
    public struct Point
    {
        public int X;
        public int Y;

        public static readonly Point Zero = new Point(0, 0);

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>The point of the vector, cut to whole pixels.</summary>
        public static void FromVector(ref Vector2D vector, out Point point) => point = new Point((int)vector.X, (int)vector.Y);

        public override string ToString() => $"({X}, {Y})";

        /// <summary>A position taken to whole pixels, and back.</summary>
        public static implicit operator Point(Vector2D v) => new Point((int)v.X, (int)v.Y);

        public static implicit operator Vector2D(Point p) => new Vector2D(p.X, p.Y);
    }
}
