// Stand-in written from the program's callers: Monosyne.Graphics.Primitives.Polyline is used here but not held by this program.

namespace Monosyne.Graphics.Primitives
{
    public partial class Polyline
    {
        public Polyline() { }
        public Polyline(dynamic points, float lineWidth) { }
        public Polyline(dynamic points, float lineWidth, bool isClosedLine) { }
        public virtual dynamic Vertices { get; set; }
        public virtual float Width { get; set; }
    }
}
