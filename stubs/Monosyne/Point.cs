// Stand-in for the Monosyne engine's integer point (a touch position on the screen).
namespace Monosyne
{
    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => $"({X}, {Y})";
    }
}
