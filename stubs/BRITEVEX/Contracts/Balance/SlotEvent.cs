// Stand-in written from the program's callers: BRITEVEX.Contracts.Balance.SlotEvent is used here but not held by this program.

namespace BRITEVEX.Contracts.Balance
{
    public enum SlotEvent
    {
        MiniGameCoreEndedEventId
    }
}
