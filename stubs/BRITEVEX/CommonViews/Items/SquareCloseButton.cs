// Stand-in for the maker's square close button (BRITEVEX.CommonViews.Items): a node holding the button the player taps.
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.CommonViews.Items
{
    public class SquareCloseButton : ContainerNode
    {
        public SquareCloseButton(Game game) : base(game)
        {
            Button = new ButtonNode(game);
            AddChild(Button);
        }

        public ButtonNode Button { get; }
    }
}
