// Stand-in written from the program's callers: namespace Machines.Games.Game447.Slot.BottomPanel is used here but not held by this program.

namespace Machines.Games.Game447.Slot.BottomPanel
{
}
