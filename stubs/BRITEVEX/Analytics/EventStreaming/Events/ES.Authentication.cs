// Stand-in for the framework's event-stream event factory (BRITEVEX.Analytics.EventStreaming.Events.ES), the sign-in
// events: login_request_sent with the target social platform, the session's tracking parameters, and an event made
// by name alone.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent LoginRequestSentEvent(string socialPlatform) =>
            Event(nameof(LoginRequestSentEvent), ("socialPlatform", socialPlatform));

        public static EventStreamEvent SessionTrackingParamsEvent(string userId, string sessionId, string parameters) =>
            Event(nameof(SessionTrackingParamsEvent), ("userId", userId), ("sessionId", sessionId), ("parameters", parameters));

        /// <summary>An event with the given name and no fields.</summary>
        public static EventStreamEvent Event(string name) => new EventStreamEvent(name);
    }
}
