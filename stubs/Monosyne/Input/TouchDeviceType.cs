// Stand-in for the Monosyne engine's touch device kinds (Monosyne.Input.TouchDeviceType): the one the program names.
namespace Monosyne.Input
{
    public enum TouchDeviceType
    {
        Unknown
    }
}
