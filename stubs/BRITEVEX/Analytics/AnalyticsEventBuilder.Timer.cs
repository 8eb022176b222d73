// Stand-in for the framework's analytics event builder (BRITEVEX.Analytics.AnalyticsEventBuilder), its timer: the
// named timer (e.g. "loading") an event is measured on, carried as the event's "timer" field.
using System.Collections.Generic;

namespace BRITEVEX.Analytics
{
    public partial class AnalyticsEventBuilder
    {
        public AnalyticsEventBuilder ApplyTimer(string timer)
        {
            _extraFields.RemoveAll(f => f.Key == "timer");
            _extraFields.Add(new KeyValuePair<string, string>("timer", timer));
            return this;
        }
    }
}
