// Stand-in for the Monosyne engine's size value in fractions (Monosyne.SizeF): a width and a height; a whole-pixel size
// or a rectangle's size converts to it.
namespace Monosyne
{
    public struct SizeF
    {
        public float Width;
        public float Height;

        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public SizeF(Size size)
            : this(size.Width, size.Height)
        {
        }

        public static implicit operator SizeF(Rectangle rectangle) => new SizeF(rectangle.Width, rectangle.Height);
    }
}
