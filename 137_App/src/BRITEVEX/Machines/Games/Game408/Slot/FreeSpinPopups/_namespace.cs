// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game408.Slot.FreeSpinPopups is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot.FreeSpinPopups
{
}
