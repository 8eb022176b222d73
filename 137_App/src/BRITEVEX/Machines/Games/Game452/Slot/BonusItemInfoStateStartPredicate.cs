// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BonusItemInfoStateStartPredicate is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class BonusItemInfoStateStartPredicate
    {
    }
}
