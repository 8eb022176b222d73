// Stand-in written from the program's callers: Monosyne.Polyline.PolylineSheet is used here but not held by this program.

namespace Monosyne.Polyline
{
    public partial class PolylineSheet
    {
        public virtual dynamic Lines { get; set; }
    }
}
