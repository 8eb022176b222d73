// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Enums is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Enums
{
}
