// Stand-in for the Monosyne engine's base of the text nodes (Monosyne.Scene.V3.AbstractTextRendererNode): a node that
// draws its text through its TextRenderer.
using Monosyne.Renderers;

namespace Monosyne.Scene.V3
{
    public abstract class AbstractTextRendererNode : AbstractNode
    {
        protected AbstractTextRendererNode(Game game) : base(game)
        {
        }

        public ITextRenderer TextRenderer { get; } = new TextRenderer();

        /// <summary>The renderer of the node's line of text (the same renderer).</summary>
        public ITextRenderer TextLineRenderer => TextRenderer;

        /// <summary>The renderer of a text block (the same text).</summary>
        public ITextRenderer TextBlockRenderer => TextRenderer;
    }
}
