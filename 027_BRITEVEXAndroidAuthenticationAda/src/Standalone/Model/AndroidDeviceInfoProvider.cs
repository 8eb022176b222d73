/*
 * Adapts IDeviceIdentification to IAndroidDeviceInfoProvider. Each property forwards to the
 * injected object on every read and caches nothing.
 */
using SF.Common.Env;
using BRITEVEX.Android.Authentication.Standalone.Registration.Model;

namespace BRITEVEX.Android.Authentication.Adapter.Standalone.Model
{
    public class AndroidDeviceInfoProvider : IAndroidDeviceInfoProvider
    {
        private readonly IDeviceIdentification _deviceIdentification;

        public AndroidDeviceInfoProvider(IDeviceIdentification deviceIdentification)
        {
            _deviceIdentification = deviceIdentification;
        }

        /// <summary>
        /// Odid reads the OUid member, not a member with a matching name.
        /// </summary>
        public string Odid => _deviceIdentification.OUid;

        public string AndroidId => _deviceIdentification.AndroidId;

        public string SerialNumber => _deviceIdentification.SerialNumber;

        public string IdForAdvertiser => _deviceIdentification.IdForAdvertiser;
    }
}
