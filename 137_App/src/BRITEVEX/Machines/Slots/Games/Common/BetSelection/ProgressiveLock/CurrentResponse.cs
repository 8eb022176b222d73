// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock.CurrentResponse is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection.ProgressiveLock
{
    public partial class CurrentResponse
    {
    }
}
