// Stand-in for the Monosyne engine's text layout element (Monosyne.Scene.V3.Layout.TextLayoutElementNode): a control
// holding a text whose bounds a layout group places (nothing is laid out here).
namespace Monosyne.Scene.V3.Layout
{
    public class TextLayoutElementNode : ControlNode
    {
        public TextLayoutElementNode(Game game) : base(game)
        {
        }
    }
}
