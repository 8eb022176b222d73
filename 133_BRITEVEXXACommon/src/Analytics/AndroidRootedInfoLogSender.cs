/*
 * Sends the result of the root check as a single analytics event. The event is built from the
 * rooted-info factory and tagged with the "loading" funnel before it is logged.
 */
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.XA.Common.Utils;

namespace BRITEVEX.XA.Common.Analytics
{
    public class AndroidRootedInfoLogSender : RootedInfoLogSender
    {
        private readonly SlotomaniaAnalytics Analytics;

        public AndroidRootedInfoLogSender(SlotomaniaAnalytics analytics) : base(analytics)
        {
            Analytics = analytics;
        }

        public override void Send()
        {
            // The check result is sent as text, so the event carries its string form rather than a
            // typed value.
            var rootCheckResult = RootCheckerUtil.IsRooted().ToString();
            Analytics.LogEvent(Analytics.CreateEventBuilder(ES.RootedInfoEvent(rootCheckResult))
                .ApplyFunnel("loading")
                .Build());
        }
    }
}
