// Stand-in written from the program's callers: Monosyne.Graphics.Primitives.VertexColor is used here but not held by this program.

namespace Monosyne.Graphics.Primitives
{
    public partial class VertexColor
    {
        public VertexColor() { }
        public VertexColor(global::Monosyne.Graphics.RenderSupport renderSupport) { }
    }
}
