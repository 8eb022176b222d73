/*
 * Logs one client-install event describing the display. It holds the app version code, the current
 * display mode's pixel size, the screen density and the width-to-height ratio. Every number is
 * formatted with the invariant culture, so the event text does not vary with the device locale.
 */
using System.Globalization;
using Monosyne;
using SF.Common.Env;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Shared.Analytics;

namespace BRITEVEX.XA.Common.Analytics
{
    public class AndroidScreenLogSender : ScreenLogSender
    {
        private readonly string _versionCode;

        public AndroidScreenLogSender(AndroidDeviceInfo deviceInfo, Game game, SlotomaniaAnalytics analytics) : base(deviceInfo, game, analytics)
        {
            // The version code is read once, when the sender is built, and reused for every send.
            _versionCode = deviceInfo.VersionCode.ToString();
        }

        public override void Send()
        {
            int screenWidth = Game.GameView.CurrentDisplayMode.Width;
            int screenHeight = Game.GameView.CurrentDisplayMode.Height;

            string screenDensity = DeviceInfo.ScreenDensity.ToString(CultureInfo.InvariantCulture);

            // The cast to float comes before the division, so the ratio is not truncated to a
            // whole number. For example, 1920 / 1080 gives 1.7777…, which "F3" formats as "1.778".
            var width = (float)screenWidth / screenHeight;
            string screenRatio = $"{width.ToString("F3", CultureInfo.InvariantCulture)}";

            Analytics.LogEvent(Analytics.CreateEventBuilder(ES.ClientInstallEvent(
                    _versionCode,
                    screenWidth.ToString(CultureInfo.InvariantCulture),
                    screenHeight.ToString(CultureInfo.InvariantCulture),
                    screenDensity,
                    screenRatio))
                .ApplyFunnel("loading")
                .Build());
        }
    }
}
