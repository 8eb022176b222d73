// Stand-in written from the program's callers: Monosyne.Polyline.PolylinePoint is used here but not held by this program.

namespace Monosyne.Polyline
{
    public partial class PolylinePoint
    {
        public PolylinePoint() { }
        public virtual dynamic Color { get; set; }
        public virtual dynamic Point { get; set; }
        public PolylinePoint(global::Monosyne.Vector2D zero) { }
        public PolylinePoint(global::Monosyne.Vector2D arg0, dynamic color) { }
    }
}
