// Stand-in for the framework's game analytics contract (BRITEVEX.Analytics.IRenvatraAnalytics), which
// RenvatraAnalytics implements: an event is built from an event-stream event, given its funnel, and logged.
using EventStreaming;

namespace BRITEVEX.Analytics
{
    public interface IRenvatraAnalytics
    {
        AnalyticsEventBuilder CreateEventBuilder(EventStreamEvent evt);

        void LogEvent(EventStreamEvent evt);
    }
}
