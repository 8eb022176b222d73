// Stand-in for the Monosyne engine's tile node: a node that fills its area by repeating one image (the store's default
// background).
namespace Monosyne.Scene.V3
{
    public class TileNode : ContainerNode
    {
        public TileNode(Game game) : base(game)
        {
        }

        /// <summary>How the image is repeated: over which size, from which offset (only kept: nothing is drawn here).</summary>
        public Monosyne.Renderers.TileRenderer TileRenderer { get; } = new Monosyne.Renderers.TileRenderer();

        /// <summary>The image repeated, sized in place (only kept).</summary>
        public Monosyne.Renderers.SpriteRenderer SpriteRenderer { get; } = new Monosyne.Renderers.SpriteRenderer();
    }
}
