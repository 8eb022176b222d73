// Stand-in for the Monosyne engine's skinned textured node (Monosyne.Scene.V3.TexturedSkinnerNode): a piece of a scene's
// animated art (art is not drawn here: a blank placeholder).
namespace Monosyne.Scene.V3
{
    public class TexturedSkinnerNode : ContainerNode
    {
        public TexturedSkinnerNode(Game game) : base(game)
        {
        }
    }
}
