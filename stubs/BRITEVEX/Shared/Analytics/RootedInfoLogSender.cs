// Stand-in for the framework's rooted-device log sender (BRITEVEX.Shared.Analytics: IRootedInfoLogSender,
// RootedInfoLogSender): the base of a platform's sender that reports whether the device is rooted.
using BRITEVEX.Analytics;

namespace BRITEVEX.Shared.Analytics
{
    public partial interface IRootedInfoLogSender
    {
        void Send();
    }

    public abstract partial class RootedInfoLogSender : IRootedInfoLogSender
    {
        protected RootedInfoLogSender(SlotomaniaAnalytics analytics)
        {
        }

        public abstract void Send();
    }
}
