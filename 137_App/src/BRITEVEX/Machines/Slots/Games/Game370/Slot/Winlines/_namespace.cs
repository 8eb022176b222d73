// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.Winlines is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.Winlines
{
}
