// Stand-in for the Monosyne engine's layout element info (Monosyne.Layouts.Elements.ElementInfo): the sizes a layout element asks
// for along each axis.
namespace Monosyne.Layouts.Elements
{
    public struct ElementInfo
    {
        public ElementInfo(AxisInfo width, AxisInfo height)
        {
            Width = width;
            Height = height;
        }

        public AxisInfo Width;

        public AxisInfo Height;
    }
}
