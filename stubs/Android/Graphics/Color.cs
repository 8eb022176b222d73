// Stand-in for Android.Graphics.Color: an ARGB colour, convertible to the packed int Android APIs take.
namespace Android.Graphics
{
    public partial struct Color
    {
        public Color(int r, int g, int b, int a = 255)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Red => new Color(255, 0, 0);
        public static Color Green => new Color(0, 255, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color Transparent => new Color(0, 0, 0, 0);

        public int ToArgb() => unchecked((A << 24) | (R << 16) | (G << 8) | B);

        public static explicit operator int(Color color) => color.ToArgb();
    }
}
