// Stand-in for the framework's check box (SF.Common.UI.ModelView.CheckBoxNode): a widget that keeps whether it is
// checked.
using Monosyne;
using Monosyne.Scene.V3.Widgets;

namespace SF.Common.UI.ModelView
{
    public class CheckBoxNode : WidgetNode
    {
        public CheckBoxNode(Game game) : base(game)
        {
        }

        public bool Checked { get; set; }
    }
}
