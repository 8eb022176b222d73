// Stand-in for the Monosyne engine's size value: a whole number of pixels each way (as the engine's rectangles are).
namespace Monosyne
{
    public struct Size
    {
        public int Width;
        public int Height;

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
