// Stand-in for the Monosyne engine's floating-point colour (Monosyne.ColorF): red, green, blue and alpha from 0 to 1.
namespace Monosyne
{
    public struct ColorF
    {
        public ColorF(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public ColorF(Color color) : this(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f)
        {
        }

        public float R { get; }
        public float G { get; }
        public float B { get; }
        public float A { get; }
    }
}
