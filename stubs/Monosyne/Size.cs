// Stand-in for the Monosyne engine's size value.
namespace Monosyne
{
    public struct Size
    {
        public float Width;
        public float Height;

        public Size(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }
}
