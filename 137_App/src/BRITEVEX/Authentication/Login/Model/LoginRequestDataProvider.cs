using System;
using System.Globalization;
using BRITEVEX.XA.Common;

namespace BRITEVEX.Authentication.Login.Model
{
    /// <summary>
    /// The client details that every login and refresh request carries, as the Android device info
    /// reports them: the app's full version, the device's language, its time zone as an offset from
    /// UTC ("+02:00"), the platform, container and market.
    /// </summary>
    public class LoginRequestDataProvider : ILoginRequestDataProvider
    {
        private readonly AndroidDeviceInfo _deviceInfo;

        public LoginRequestDataProvider(AndroidDeviceInfo deviceInfo)
        {
            _deviceInfo = deviceInfo;
        }

        public string ClientVersion => _deviceInfo.ApplicationFullVersion;

        public string ClientLanguage => _deviceInfo.ClientLanguage;

        public string TimeZone
        {
            get
            {
                var offset = TimeSpan.FromHours(_deviceInfo.TimeZoneOffset);
                return (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString(@"hh\:mm", CultureInfo.InvariantCulture);
            }
        }

        public string PlatformType => _deviceInfo.UserServicePlatformType;

        public string ContainerType => _deviceInfo.ContainerType;

        public string MarketType => _deviceInfo.MarketType;
    }
}
