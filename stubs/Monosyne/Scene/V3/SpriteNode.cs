// Stand-in for the Monosyne engine's sprite node: a control that draws an image (nothing is drawn here).
namespace Monosyne.Scene.V3
{
    public class SpriteNode : ControlNode
    {
        public SpriteNode(Game game) : base(game)
        {
        }
    }
}
