// Stand-in for the Monosyne engine's sprite layout element (Monosyne.Scene.V3.Layout.SpriteLayoutElementNode): a sprite
// that a layout group places (nothing is drawn here).
namespace Monosyne.Scene.V3.Layout
{
    public class SpriteLayoutElementNode : SpriteNode
    {
        public SpriteLayoutElementNode(Game game) : base(game)
        {
        }

        public LayoutElement LayoutElement { get; } = new LayoutElement();
    }
}
