// Stand-in for the framework's device configuration logger (BRITEVEX.Shared.Analytics: IDeviceConfigurationLogger,
// DeviceConfigurationLogger): reports the device's hardware, system, screen and install source on the loading
// funnel; the platform tells the install source.
using System.Globalization;
using System.Linq;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using SF.Common;

namespace BRITEVEX.Shared.Analytics
{
    public partial interface IDeviceConfigurationLogger
    {
        void Send();
    }

    public abstract partial class DeviceConfigurationLogger : IDeviceConfigurationLogger
    {
        protected DeviceConfigurationLogger(IDeviceRawInfo deviceInfo, Monosyne.Game game, ISlotomaniaAnalytics analytics)
        {
            DeviceInfo = deviceInfo;
            Game = game;
            Analytics = analytics;
        }

        protected IDeviceRawInfo DeviceInfo { get; }

        protected Monosyne.Game Game { get; }

        protected ISlotomaniaAnalytics Analytics { get; }

        public virtual void Send()
        {
            var mode = Game.GameView.CurrentDisplayMode;
            var evt = ES.DeviceConfigurationEvent(
                DeviceInfo.Manufacturer,
                DeviceInfo.Model,
                DeviceInfo.OsVersion,
                DeviceInfo.TotalMemory.ToString(CultureInfo.InvariantCulture),
                string.Join(",", DeviceInfo.SupportedAbis ?? Enumerable.Empty<string>()),
                DeviceInfo.ScreenDensity.ToString(CultureInfo.InvariantCulture),
                mode.Width.ToString(CultureInfo.InvariantCulture) + "x" + mode.Height.ToString(CultureInfo.InvariantCulture),
                GetInstallSource());
            Analytics.LogEvent(Analytics.CreateEventBuilder(evt).ApplyFunnel("loading").Build());
        }

        /// <summary>The store (installer package) the app came from.</summary>
        protected abstract string GetInstallSource();
    }
}
