// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Games.Common1.Components.CashSlotComponents.FreeGames is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common1.Components.CashSlotComponents.FreeGames
{
}
