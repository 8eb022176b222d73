// Stand-in for the Monosyne engine's layout element (Monosyne.Scene.V3.Layout.BoundsLayoutElementNode): a control whose
// bounds a layout group places.
namespace Monosyne.Scene.V3.Layout
{
    public class BoundsLayoutElementNode : ControlNode
    {
        public BoundsLayoutElementNode(Game game) : base(game)
        {
        }

        /// <summary>How the node takes part in its layout group.</summary>
        public LayoutElement LayoutElement { get; } = new LayoutElement();

        /// <summary>The node's layout element, as the layout contract (the same element).</summary>
        public Monosyne.Layouts.ILayoutElement LayoutElementInterface => LayoutElement;

        /// <summary>Whether the layout group places the node (an inactive one is left out of the layout).</summary>
        public bool Active { get; set; } = true;
    }
}
