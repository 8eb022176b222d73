// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game466.Slot.FreeSpinsPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game466.Slot.FreeSpinsPopup
{
}
