// Stand-in for the Monosyne engine's TexturedSkinnerNode: a control that draws a skinned textured mesh (nothing is drawn here).
namespace Monosyne.Scene.V3
{
    public class TexturedSkinnerNode : ControlNode
    {
        public TexturedSkinnerNode(Game game) : base(game)
        {
        }
    }
}
