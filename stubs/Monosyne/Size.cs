// Stand-in for the Monosyne engine's size value: a width and a height in whole pixels (a size given in fractions is cut
// to whole pixels).
namespace Monosyne
{
    public struct Size
    {
        /// <summary>The size of nothing.</summary>
        public static readonly Size Empty = new Size();

        /// <summary>The size of nothing, by the name 048's sprite nodes compare with.</summary>
        public static readonly Size Zero = new Size();

        public static bool operator ==(Size a, Size b) => a.Width == b.Width && a.Height == b.Height;

        public static bool operator !=(Size a, Size b) => !(a == b);

        public override bool Equals(object obj) => obj is Size other && this == other;

        public override int GetHashCode() => Width * 397 ^ Height;

        public int Width;
        public int Height;

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public Size(float width, float height)
            : this((int)width, (int)height)
        {
        }

        /// <summary>Whether the size has no area (its width or its height is zero).</summary>
        public static bool IsValueZero(ref Size size) => size.Width == 0 || size.Height == 0;

        /// <summary>The size's centre.</summary>
        public Vector2D GetMidpoint() => new Vector2D(Width / 2f, Height / 2f);
    }
}
