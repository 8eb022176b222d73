// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Games.Game526.Slot is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Game526.Slot
{
}
