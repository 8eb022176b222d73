// Stand-in for the Monosyne engine's soft keyboard layouts (Monosyne.Input.SoftInputType): the keys an editor asks the
// on-screen keyboard for.
namespace Monosyne.Input
{
    public enum SoftInputType
    {
        Text,
        Numbers,
        Default
    }
}
