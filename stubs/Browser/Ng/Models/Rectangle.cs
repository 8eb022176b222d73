// Stand-in for Browser.Ng.Models.Rectangle and Size: a dialog's place and size on the screen, in pixels.
namespace Browser.Ng.Models
{
    public struct Rectangle
    {
        public Rectangle(float left, float top, float width, float height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public float Left { get; }
        public float Top { get; }
        public float Width { get; }
        public float Height { get; }
    }

    public struct Size
    {
        public Size(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }
    }
}
