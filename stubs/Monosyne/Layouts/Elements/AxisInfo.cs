// Stand-in for the Monosyne engine's layout axis info (Monosyne.Layouts.Elements.AxisInfo): the size a layout element asks for
// along one axis.
namespace Monosyne.Layouts.Elements
{
    public struct AxisInfo
    {
        public AxisInfo(float prefferedSize)
        {
            PrefferedSize = prefferedSize;
        }

        public float PrefferedSize;
    }
}
