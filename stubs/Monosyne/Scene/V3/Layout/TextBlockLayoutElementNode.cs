// Stand-in for the Monosyne engine's text block node in a layout (Monosyne.Scene.V3.Layout.TextBlockLayoutElementNode):
// a node holding the text block, with its layout element.
namespace Monosyne.Scene.V3.Layout
{
    public class TextBlockLayoutElementNode : ContainerNode
    {
        public TextBlockLayoutElementNode(Game game) : base(game)
        {
        }

        public Monosyne.Layouts.TextBlockLayoutElement LayoutElement { get; } = new Monosyne.Layouts.TextBlockLayoutElement();
    }
}
