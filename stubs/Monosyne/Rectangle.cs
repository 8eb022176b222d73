// Stand-in for the Monosyne engine's integer rectangle: a position and a size in whole pixels; it contains the points
// from its left/top edge up to, not including, its right/bottom edge.
namespace Monosyne
{
    public struct Rectangle
    {
        /// <summary>The empty rectangle at the origin.</summary>
        public static readonly Rectangle Empty = new Rectangle();

        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>The rectangle at the position with the size, both cut to whole pixels.</summary>
        public Rectangle(Vector2D position, Size size)
            : this((int)position.X, (int)position.Y, (int)size.Width, (int)size.Height)
        {
        }

        /// <summary>The rectangle at the point with the size, cut to whole pixels.</summary>
        public Rectangle(Point position, Size size)
            : this(position.X, position.Y, (int)size.Width, (int)size.Height)
        {
        }

        /// <summary>The rectangle at the origin with the size, cut to whole pixels.</summary>
        public Rectangle(Size size)
            : this(0, 0, (int)size.Width, (int)size.Height)
        {
        }

        /// <summary>The rectangle's size.</summary>
        public Size Size() => new Size(Width, Height);

        /// <summary>The rectangle at the origin with the size.</summary>
        public static implicit operator Rectangle(Size size) => new Rectangle(size);

        /// <summary>Writes the rectangle's size into size.</summary>
        /// <summary>The rectangle's size, into size.</summary>
        public void ToSize(ref Size size) => size = new Size(Width, Height);

        public static void ToSize(ref Rectangle rectangle, ref Size size)
        {
            size = new Size(rectangle.Width, rectangle.Height);
        }

        public bool Contains(Point point) =>
            X <= point.X && point.X < X + Width && Y <= point.Y && point.Y < Y + Height;

        public bool Contains(ref Vector2D point) =>
            X <= point.X && point.X < X + Width && Y <= point.Y && point.Y < Y + Height;

        /// <summary>Whether the rectangle holds the point (called as a plain method, both by reference).</summary>
        public static bool Contains(ref Rectangle rectangle, ref Vector2D point) => rectangle.Contains(ref point);

        /// <summary>The same, called with values.</summary>
        public static bool Contains(Rectangle rectangle, Vector2D point) => rectangle.Contains(ref point);

        /// <summary>The rectangle's centre.</summary>
        public Vector2D GetMidpoint() => new Vector2D(X + Width / 2f, Y + Height / 2f);

        public Vector2D GetLeftTop() => new Vector2D(X, Y);

        public Vector2D GetRightBottom() => new Vector2D(X + Width, Y + Height);

        public override string ToString() => $"{{X:{X} Y:{Y} Width:{Width} Height:{Height}}}";
    }
}
