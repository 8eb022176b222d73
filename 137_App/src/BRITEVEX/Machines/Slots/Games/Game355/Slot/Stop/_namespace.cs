// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.Stop is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.Stop
{
}
