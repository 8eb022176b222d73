// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game1006.Features.FreeGames.Complex is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game1006.Features.FreeGames.Complex
{
}
