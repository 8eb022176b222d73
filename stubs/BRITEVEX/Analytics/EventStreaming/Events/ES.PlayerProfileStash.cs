// Stand-in for the framework's event-stream events (BRITEVEX.Analytics.EventStreaming.Events.ES), continued: the player
// profile's stash page, opened by a player who holds SlotoBucks.
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        public static EventStreamEvent ProfileStashClickedAndUserHasSlotoBucksEvent(string category) =>
            Event(nameof(ProfileStashClickedAndUserHasSlotoBucksEvent), ("category", category));
    }
}
