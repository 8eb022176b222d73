// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Games.Game1001.Features.FreeGames.Nudger is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game1001.Features.FreeGames.Nudger
{
}
