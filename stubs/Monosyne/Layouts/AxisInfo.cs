// Stand-in for the Monosyne engine's layout axis info (Monosyne.Layouts.AxisInfo): the size a layout element asks for
// along one axis.
namespace Monosyne.Layouts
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
