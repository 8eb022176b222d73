// Stand-in for the Monosyne engine's tile node: a node that fills its area by repeating one image (the store's default
// background).
namespace Monosyne.Scene.V3
{
    public class TileNode : ContainerNode
    {
        public TileNode(Game game) : base(game)
        {
        }
    }
}
