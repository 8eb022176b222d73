// Stand-in for the Monosyne engine's layout element holder contract (Monosyne.Layouts.ILayoutElementHolder): a view
// that a layout group places through its layout element.
namespace Monosyne.Layouts
{
    public interface ILayoutElementHolder
    {
        ILayoutElement LayoutElementInterface { get; }
    }
}
