// Stand-in written from the program's callers: BRITEVEX.Contracts.Balance.SlotEvent is used here but not held by this program.
// The ids of slot events (simple events with an id) the balance listens for; the id is the one the machines dispatch
// (CommonConstants.MiniGameCoreEndedEventId).
namespace BRITEVEX.Contracts.Balance
{
    public static class SlotEvent
    {
        public const string MiniGameCoreEndedEventId = "MiniGameCoreEndedEventId";
    }
}
