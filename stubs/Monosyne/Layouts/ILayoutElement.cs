// Stand-in for the Monosyne engine's layout element contract (Monosyne.Layouts.ILayoutElement): how an element takes
// part in the layout group that places it.
namespace Monosyne.Layouts
{
    public interface ILayoutElement
    {
        bool Ignore { get; set; }
    }
}
