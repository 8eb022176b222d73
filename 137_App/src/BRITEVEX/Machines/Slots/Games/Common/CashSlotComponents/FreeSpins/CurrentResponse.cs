// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins
{
    public enum CurrentResponse
    {
    }
}
