// Stand-in for the slot event ids of the bet range's selected index (BRITEVEX.SlotEventDispatcher.BetRangeSelectedIndex): the events
// sent when the selected bet range is first set and when it changes; their ids as the machines' common constants name them.
namespace BRITEVEX.SlotEventDispatcher
{
    public static class BetRangeSelectedIndex
    {
        public const string InitBetRangeSelectedIndex = "InitBetRangeSelectedIndexEvent";

        public const string BetRangeSelectedIndexChanged = "BetRangeSelectedIndexChangedEvent";
    }
}
