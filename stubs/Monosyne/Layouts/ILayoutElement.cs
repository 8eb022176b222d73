// Stand-in for the Monosyne engine's layout element contract (Monosyne.Layouts.ILayoutElement): how a node takes part in
// the layout group it sits in (the views hand a node's own on as theirs).
namespace Monosyne.Layouts
{
    public interface ILayoutElement
    {
    }
}
