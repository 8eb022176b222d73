// Stand-in for the Monosyne engine's vibration motor (Monosyne.Device.IVibrationDevice).
namespace Monosyne.Device
{
    public interface IVibrationDevice
    {
        void Vibrate(VibrateType type);
    }
}
