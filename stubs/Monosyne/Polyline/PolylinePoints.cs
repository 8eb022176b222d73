// Stand-in written from the program's callers: Monosyne.Polyline.PolylinePoints is used here but not held by this program.

namespace Monosyne.Polyline
{
    public partial class PolylinePoints
    {
        public PolylinePoints() { }
        public virtual dynamic Points { get; set; }
        public PolylinePoints(dynamic arg0) { }
        public PolylinePoints(dynamic arg0, dynamic arg1) { }

        /// <summary>The drawable line through these points, of the width given.</summary>
        public global::Monosyne.Graphics.Primitives.Polyline ToLine(float lineWidth) => new global::Monosyne.Graphics.Primitives.Polyline(Points, lineWidth);
    }
}
