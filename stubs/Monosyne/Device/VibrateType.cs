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
        VeryShort,
        /// <summary>A warning buzz (125/Stories' locked answer).</summary>
        Warning,
        /// <summary>The light tap as 125/Stories' answer buttons name it, as Light.</summary>
        Lighten = Light,
        /// <summary>The royal flip bonus's soft tap on a pick and strong buzz on a coin that ends its turn.</summary>
        Soft = Warning + 1,
        Strong
    }
}
