// Stand-in for the Monosyne engine's vibration kinds (Monosyne.Device.VibrateType).
namespace Monosyne.Device
{
    public enum VibrateType
    {
        Default,
        Light,
        Medium,
        SpinWheel,
        LargeBump,
        MediumBump,
        PressTick_Normal,
        SmallBump,
        SuccessNotification,
        VeryShort
    }
}
