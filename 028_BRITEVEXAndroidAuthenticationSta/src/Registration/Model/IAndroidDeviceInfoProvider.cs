/*
 * Supplies the Android-only device identifiers that the register request factory copies into each
 * request body.
 */
namespace BRITEVEX.Android.Authentication.Standalone.Registration.Model
{
    public interface IAndroidDeviceInfoProvider
    {
        string Odid { get; }
        string AndroidId { get; }
        string SerialNumber { get; }
        string IdForAdvertiser { get; }
    }
}
