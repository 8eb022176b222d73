// Stand-in for the Monosyne engine's scroll bar base (Monosyne.Scene.V3.Widgets.AbstractScrollBarNode): the bar a
// scrolling table shows its position on (a table's VerticalBar); there is no scrolling here.
namespace Monosyne.Scene.V3.Widgets
{
    public abstract class AbstractScrollBarNode : ControlNode
    {
        protected AbstractScrollBarNode(Game game) : base(game)
        {
        }
    }
}
