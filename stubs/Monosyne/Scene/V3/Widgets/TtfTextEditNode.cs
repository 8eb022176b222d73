// Stand-in for the Monosyne engine's text box (Monosyne.Scene.V3.Widgets.TtfTextEditNode): a text node the player types
// into; its renderer tells each change of the text (TextChanged).
namespace Monosyne.Scene.V3.Widgets
{
    public class TtfTextEditNode : AbstractTextRendererNode
    {
        public TtfTextEditNode(Game game) : base(game)
        {
        }
    }
}
