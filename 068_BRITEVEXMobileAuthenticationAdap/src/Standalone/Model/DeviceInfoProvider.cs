/*
 * Supplies IDeviceInfoProvider's two identifiers, reading the GUID from app settings and the UDID
 * from device identification on every access, without caching either.
 */
using SF.Common.Env;
using BRITEVEX.Authentication.Standalone.Registration.Model;
using BRITEVEX.Contracts.Settings;

namespace BRITEVEX.Mobile.Authentication.Adapter.Standalone.Model
{
    public class DeviceInfoProvider : IDeviceInfoProvider
    {
        private readonly IAppSettings _appSettings;
        private readonly IDeviceIdentification _deviceIdentification;

        public DeviceInfoProvider(IAppSettings appSettings, IDeviceIdentification deviceIdentification)
        {
            _appSettings = appSettings;
            _deviceIdentification = deviceIdentification;
        }

        public string Guid => _appSettings.Guid.Value;

        public string Udid => _deviceIdentification.Udid;
    }
}
