// Stand-in for the Monosyne engine's texture (Monosyne.Graphics.Texture2D): its size in pixels (nothing is drawn here).
namespace Monosyne.Graphics
{
    public class Texture2D
    {
        public Texture2D(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}
