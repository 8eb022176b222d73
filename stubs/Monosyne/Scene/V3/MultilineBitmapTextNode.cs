// Stand-in for the Monosyne engine's multi-line text node: keeps the text it shows, as the one-line text node does.
namespace Monosyne.Scene.V3
{
    public class MultilineBitmapTextNode : AbstractTextRendererNode
    {
        /// <summary>The renderer of the node's block of text (its text renderer).</summary>
        public Monosyne.Renderers.ITextRenderer TextBlockRenderer => TextRenderer;

        public MultilineBitmapTextNode(Game game) : base(game)
        {
        }
    }
}
