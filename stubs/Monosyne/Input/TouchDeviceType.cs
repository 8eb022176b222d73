// Stand-in written from the program's callers: Monosyne.Input.TouchDeviceType is used here but not held by this program.

namespace Monosyne.Input
{
    public partial class TouchDeviceType
    {
        public static global::Monosyne.Vector2D Unknown { get; set; }
    }
}
