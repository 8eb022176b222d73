/*
 * Exposes two read-only device identifier strings, Guid and Udid.
 */
namespace BRITEVEX.Authentication.Standalone.Registration.Model
{
    public interface IDeviceInfoProvider
    {
        string Guid { get; }
        string Udid { get; }
    }
}
