// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the login's:
// the initial login-mode selection, with whether a stored login mode was found.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent InitialUserLoginModeSelectionEvent(string hasStoredLoginMode) =>
            Event(nameof(InitialUserLoginModeSelectionEvent), ("hasStoredLoginMode", hasStoredLoginMode));
    }
}
