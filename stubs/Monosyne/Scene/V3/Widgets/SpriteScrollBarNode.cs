// Stand-in for the Monosyne engine's sprite scroll bar (Monosyne.Scene.V3.Widgets.SpriteScrollBarNode): a scroll bar
// drawn with sprites (nothing is drawn here).
namespace Monosyne.Scene.V3.Widgets
{
    public class SpriteScrollBarNode : AbstractScrollBarNode
    {
        public SpriteScrollBarNode(Game game) : base(game)
        {
        }
    }
}
