// Stand-in for the Monosyne engine's mesh node (Monosyne.Scene.V3.MeshNode): a piece of a scene's art (art is not drawn
// here: a blank placeholder).
namespace Monosyne.Scene.V3
{
    public class MeshNode : ContainerNode
    {
        public MeshNode(Game game) : base(game)
        {
        }
    }
}
