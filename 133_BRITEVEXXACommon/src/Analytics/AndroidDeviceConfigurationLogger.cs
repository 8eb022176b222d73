/*
 * Reports where the app was installed from by overriding the install-source lookup of the shared
 * device-configuration logger with Android's package manager.
 */
using Android.App;
using Monosyne;
using SF.Common;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Shared.Analytics;

namespace BRITEVEX.XA.Common.Analytics
{
    public class AndroidDeviceConfigurationLogger : DeviceConfigurationLogger
    {
        private readonly Activity _activity;

        public AndroidDeviceConfigurationLogger(Activity activity, IDeviceRawInfo deviceInfo, Game game, ISlotomaniaAnalytics analytics) : base(deviceInfo, game, analytics)
        {
            _activity = activity;
        }

        /// <summary>
        /// Returns the literal text "null", not a null reference, when the package manager reports
        /// no installer package for this app.
        /// </summary>
        protected override string GetInstallSource() => _activity.PackageManager.GetInstallerPackageName(_activity.PackageName) ?? "null";
    }
}
