/*
 * Builds the body of Android registration and connect requests by copying the current values of
 * the general and Android-specific device info providers into a new AndroidRegisterRequest.
 */
using BRITEVEX.Android.Authentication.Standalone.Registration.Model.Dto;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Standalone.Registration.Model;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Android.Authentication.Standalone.Registration.Model
{
    public class AndroidRegisterRequestFactory
    {
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly IClientTypeNameProvider _clientTypeNameProvider;
        private readonly IAndroidDeviceInfoProvider _androidDeviceInfoProvider;
        
        public AndroidRegisterRequestFactory(
            IDeviceInfoProvider deviceInfoProvider,
            IClientTypeNameProvider clientTypeNameProvider,
            IAndroidDeviceInfoProvider androidDeviceInfoProvider
        )
        {
            _deviceInfoProvider = deviceInfoProvider;
            _clientTypeNameProvider = clientTypeNameProvider;
            _androidDeviceInfoProvider = androidDeviceInfoProvider;
        }

        /// <summary>
        /// Each call reads every provider again and returns a new instance, so a caller can change
        /// the result without affecting later calls. The client type name is always the
        /// standalone-mode one here, though Register overwrites it.
        /// </summary>
        public AndroidRegisterRequest Create()
        {
            return new AndroidRegisterRequest
            {
                udid = _deviceInfoProvider.Udid,
                odid = _androidDeviceInfoProvider.Odid,
                guid = _deviceInfoProvider.Guid,
                androidId = _androidDeviceInfoProvider.AndroidId,
                serialNumber = _androidDeviceInfoProvider.SerialNumber,
                idForAdvertiser = _androidDeviceInfoProvider.IdForAdvertiser,
                clientTypeName = _clientTypeNameProvider.GetClientTypeName(LoginMode.Standalone)
            };
        }
    }
}
