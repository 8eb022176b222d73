// Stand-in for the Monosyne engine's sprite renderer node (Monosyne.Scene.V3.SpriteRendererNode): a node drawing a sprite
// through its renderer (kept; nothing is drawn here).
using Monosyne.Renderers;

namespace Monosyne.Scene.V3
{
    public class SpriteRendererNode : AbstractNode
    {
        public SpriteRendererNode(Game game, SpriteRenderer spriteRenderer) : base(game)
        {
            SpriteRenderer = spriteRenderer;
        }

        public SpriteRenderer SpriteRenderer { get; }
    }
}
