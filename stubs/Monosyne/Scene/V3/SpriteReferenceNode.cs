// Stand-in for the Monosyne engine's sprite reference node (Monosyne.Scene.V3.SpriteReferenceNode): a node that draws a
// sprite sheet through its renderer; it keeps the sheet it was given (none until then; nothing is drawn here).
using Monosyne.Renderers;

namespace Monosyne.Scene.V3
{
    public class SpriteReferenceNode : ContainerNode
    {
        public SpriteReferenceNode(Game game) : base(game)
        {
            SpriteRenderer = new SpriteRenderer();
        }

        public object SpriteFrameSheetReference { get; set; }

        public SpriteRenderer SpriteRenderer { get; }

        /// <summary>The renderer of the node's normal state.</summary>
        public SpriteRenderer NormalSpriteRenderer => SpriteRenderer;
    }
}
