// Stand-in for the Monosyne engine's line vertex (Monosyne.Graphics.Primitives): a corner of a line's quad and its colour.
namespace Monosyne.Graphics.Primitives
{
    public struct PolylineVertex
    {
        public PolylineVertex(Vector2D position, Color color)
        {
            Position = position;
            Color = color;
        }

        public Vector2D Position { get; }

        public Color Color { get; }
    }
}
