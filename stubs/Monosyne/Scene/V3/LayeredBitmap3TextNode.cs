// Stand-in for the Monosyne engine's layered bitmap-font text node (Monosyne.Scene.V3.LayeredBitmap3TextNode): a text
// node that keeps the text it shows (its layers are drawn alike, so they are not kept apart).
namespace Monosyne.Scene.V3
{
    public partial class LayeredBitmap3TextNode : AbstractTextRendererNode
    {
        public LayeredBitmap3TextNode(Game game) : base(game)
        {
        }
    }
}
