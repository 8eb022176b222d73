// Stand-in written from the program's callers: Monosyne.Scene.V3.LayeredBitmap3TextNode is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class LayeredBitmap3TextNode
    {
        public virtual global::Monosyne.Renderers.ITextRenderer TextLineRenderer { get; set; }
        public virtual dynamic TextRenderer { get; set; }
    }
}
