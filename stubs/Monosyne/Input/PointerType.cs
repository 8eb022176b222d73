// Stand-in for the Monosyne engine's pointer kinds (Monosyne.Input.PointerType): the pointer shown over a widget.
namespace Monosyne.Input
{
    public enum PointerType
    {
        Default,
        None
    }
}
