// Stand-in for the framework's screen log sender (BRITEVEX.Shared.Analytics: IScreenLogSender, ScreenLogSender):
// the base of a platform's sender that reports the device's screen on the loading funnel.
using BRITEVEX.Analytics;
using SF.Common;

namespace BRITEVEX.Shared.Analytics
{
    public partial interface IScreenLogSender
    {
        void Send();
    }

    public abstract partial class ScreenLogSender : IScreenLogSender
    {
        protected ScreenLogSender(IDeviceRawInfo deviceInfo, Monosyne.Game game, SlotomaniaAnalytics analytics)
        {
            DeviceInfo = deviceInfo;
            Game = game;
            Analytics = analytics;
        }

        protected IDeviceRawInfo DeviceInfo { get; }

        protected Monosyne.Game Game { get; }

        protected SlotomaniaAnalytics Analytics { get; }

        public abstract void Send();
    }
}
