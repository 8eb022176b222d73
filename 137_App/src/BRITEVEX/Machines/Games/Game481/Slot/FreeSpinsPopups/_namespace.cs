// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game481.Slot.FreeSpinsPopups is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.FreeSpinsPopups
{
}
