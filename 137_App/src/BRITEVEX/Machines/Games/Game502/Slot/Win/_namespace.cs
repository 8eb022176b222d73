// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game502.Slot.Win is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game502.Slot.Win
{
}
