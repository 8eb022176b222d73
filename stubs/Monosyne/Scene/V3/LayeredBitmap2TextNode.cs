// Stand-in for the Monosyne engine's layered text node (Monosyne.Scene.V3.LayeredBitmap2TextNode): a text node drawn in
// several layers of one text; keeps the text it shows (its TextRenderer's text).
namespace Monosyne.Scene.V3
{
    public class LayeredBitmap2TextNode : AbstractTextRendererNode
    {
        public LayeredBitmap2TextNode(Game game) : base(game)
        {
        }

        /// <summary>The renderer of the layered line (its text is the node's text).</summary>
        public Monosyne.Renderers.ITextRenderer LayeredTextLineRenderer => TextRenderer;
    }
}
