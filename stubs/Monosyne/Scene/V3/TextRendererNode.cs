// Stand-in written from the program's callers: Monosyne.Scene.V3.TextRendererNode is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class TextRendererNode
    {
        public virtual bool Active { get; set; }
        public virtual dynamic TextLineRenderer { get; set; }
    }
}
