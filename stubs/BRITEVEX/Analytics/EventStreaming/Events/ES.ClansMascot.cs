// Stand-in for the framework's event-stream events of the clan mascot (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>A clan mascot action of the player (its name), in the clan.</summary>
        public static EventStreamEvent ClanMascotEvent(string action, string clanId) =>
            Event(nameof(ClanMascotEvent), ("action", action), ("clanId", clanId));
    }
}
