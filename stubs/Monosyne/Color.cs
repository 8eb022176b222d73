// Stand-in for the Monosyne engine's colour (Monosyne.Color): red, green, blue and alpha bytes.
namespace Monosyne
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        /// <summary>An opaque colour of the red, green and blue bytes.</summary>
        public Color(byte r, byte g, byte b) : this(r, g, b, 255)
        {
        }

        /// <summary>The colour of the red, green, blue and alpha parts from 0 to 1 (125/Auctions' rarity colours).</summary>
        public Color(float r, float g, float b, float a) : this(new ColorF(r, g, b, a))
        {
        }

        public Color(ColorF color)
        {
            R = ToByte(color.R);
            G = ToByte(color.G);
            B = ToByte(color.B);
            A = ToByte(color.A);
        }

        public static Color Transparent => new Color(0, 0, 0, 0);

        public static Color White => new Color(255, 255, 255, 255);

        public static Color Yellow => new Color(255, 255, 0, 255);
        public static Color Green => new Color(0, 255, 0, 255);

        public static Color Red => new Color(255, 0, 0, 255);

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        /// <summary>The colours multiplied channel by channel (a tint).</summary>
        public static Color operator *(Color a, Color b) =>
            new Color((byte)(a.R * b.R / 255), (byte)(a.G * b.G / 255), (byte)(a.B * b.B / 255), (byte)(a.A * b.A / 255));

        private static byte ToByte(float value)
        {
            return (byte)System.Math.Round(System.Math.Clamp(value, 0f, 1f) * 255f);
        }
    }
}
