// Stand-in for the Monosyne engine's rectangle helpers (Monosyne): a rectangle's size and its position (top-left).
namespace Monosyne
{
    public static class RectangleExtensions
    {
        public static Size Size(this Rectangle rectangle) => new Size(rectangle.Width, rectangle.Height);

        public static void ToSize(this Rectangle rectangle, out Size size) => size = rectangle.Size();

        public static Vector2D Position(this Rectangle rectangle) => new Vector2D(rectangle.X, rectangle.Y);

        public static Vector2D Position(this RectangleF rectangle) => new Vector2D(rectangle.X, rectangle.Y);

        public static SizeF Size(this RectangleF rectangle) => new SizeF(rectangle.Width, rectangle.Height);

        /// <summary>The rectangle's top left corner.</summary>
        public static Vector2D GetLeftTop(this Rectangle rectangle) => new Vector2D(rectangle.X, rectangle.Y);
    }
}
