// Stand-in for the Monosyne engine's layout element (Monosyne.Scene.V3.Layout.LayoutElement): how a node takes part in
// its layout group (Ignore: left out of the layout).
namespace Monosyne.Scene.V3.Layout
{
    public class LayoutElement : Monosyne.Layouts.ILayoutElement
    {
        public bool Ignore { get; set; }
    }
}
