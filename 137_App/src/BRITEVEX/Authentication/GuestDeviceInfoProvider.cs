using BRITEVEX.Android.Authentication.Standalone.Registration.Model;
using BRITEVEX.Authentication.Standalone.Registration.Model;
using BRITEVEX.Contracts.Settings;
using SF.Common.Env;

namespace BRITEVEX.Authentication
{
    /// <summary>
    /// The ids a guest (device) registration and connect send: the app's install id (Guid) from the
    /// app settings, and the device's ids as the id service filled them in. Read on every access.
    /// </summary>
    public class GuestDeviceInfoProvider : IDeviceInfoProvider, IAndroidDeviceInfoProvider
    {
        private readonly IAppSettings _appSettings;
        private readonly IDeviceIdentification _deviceIdentification;

        public GuestDeviceInfoProvider(IAppSettings appSettings, IDeviceIdentification deviceIdentification)
        {
            _appSettings = appSettings;
            _deviceIdentification = deviceIdentification;
        }

        public string Guid => _appSettings.Guid.Value;

        public string Udid => _deviceIdentification.Udid;

        public string Odid => _deviceIdentification.OUid;

        public string AndroidId => _deviceIdentification.AndroidId;

        public string SerialNumber => _deviceIdentification.SerialNumber;

        public string IdForAdvertiser => _deviceIdentification.IdForAdvertiser;
    }
}
