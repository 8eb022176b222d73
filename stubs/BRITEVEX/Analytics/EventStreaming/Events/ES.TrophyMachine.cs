// Stand-in for the framework's event-stream events of the trophy machine (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The trophy machine was opened by a player with no spins (the machine's opening id).</summary>
        public static EventStreamEvent TrophyMachineOpenedWithoutSpinsEvent(string guid) =>
            Event(nameof(TrophyMachineOpenedWithoutSpinsEvent), ("guid", guid));
    }
}
