// Stand-in for the framework's game analytics, forced logging (BRITEVEX.Analytics.ISlotomaniaAnalytics.LogEventForce):
// an event that is logged whatever holds events back; here every event goes to the event stream, so it is logged as
// LogEvent logs it.
using EventStreaming;

namespace BRITEVEX.Analytics
{
    public partial interface ISlotomaniaAnalytics
    {
        void LogEventForce(EventStreamEvent evt);
    }

    public partial class SlotomaniaAnalytics
    {
        public virtual void LogEventForce(EventStreamEvent evt) => LogEvent(evt);
    }
}
