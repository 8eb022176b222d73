// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game443.Slot.BottomPanel is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot.BottomPanel
{
}
