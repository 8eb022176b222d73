// Stand-in for the Monosyne engine's text node (Monosyne.Scene.V3.TextRendererNode): a node that draws its text through its renderer.

namespace Monosyne.Scene.V3
{
    public partial class TextRendererNode : AbstractTextRendererNode
    {
        public TextRendererNode(Game game) : base(game)
        {
        }
    }
}
