// Stand-in for the Monosyne engine's soft keyboard states (Monosyne.Input.SoftInputState), as a soft input event reports them.
namespace Monosyne.Input
{
    public enum SoftInputState
    {
        Opened,
        Closed,
        Hide
    }
}
