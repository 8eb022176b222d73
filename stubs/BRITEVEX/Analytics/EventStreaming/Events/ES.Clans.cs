// Stand-in for the framework's event-stream events of the clan arena (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player joined (or asked to join) a clan, from where, which clan and of what type.</summary>
        public static EventStreamEvent JoinToTheClanActionEvent(string action, string source, string clanId, string clanType) =>
            Event(nameof(JoinToTheClanActionEvent), ("action", action), ("source", source), ("clanId", clanId), ("clanType", clanType));

        /// <summary>A member acted in the clan lobby.</summary>
        public static EventStreamEvent MemberClanLobbyUserActionEvent(string action, string clanId, string clanType) =>
            Event(nameof(MemberClanLobbyUserActionEvent), ("action", action), ("clanId", clanId), ("clanType", clanType));
    }
}
