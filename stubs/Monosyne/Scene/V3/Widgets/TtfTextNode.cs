// Stand-in for the Monosyne engine's TrueType text node (Monosyne.Scene.V3.Widgets.TtfTextNode): a line of text drawn
// with a TrueType font; its renderer keeps the text (nothing is drawn here).
namespace Monosyne.Scene.V3.Widgets
{
    public class TtfTextNode : AbstractTextRendererNode
    {
        public TtfTextNode(Game game) : base(game)
        {
        }
    }
}
