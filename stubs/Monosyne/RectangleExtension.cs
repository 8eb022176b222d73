// Stand-in for the Monosyne engine's rectangle helpers taking the rectangle by reference (Monosyne.RectangleExtension).
namespace Monosyne
{
    public static class RectangleExtension
    {
        public static Vector2D Position(ref Rectangle rectangle) => new Vector2D(rectangle.X, rectangle.Y);
    }
}
