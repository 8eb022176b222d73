// Stand-in for the Monosyne engine's textured mesh node (Monosyne.Scene.V3.TexturedMeshNode): a piece of a scene's art
// (art is not drawn here: a blank placeholder).
namespace Monosyne.Scene.V3
{
    public class TexturedMeshNode : ContainerNode
    {
        public TexturedMeshNode(Game game) : base(game)
        {
        }
    }
}
