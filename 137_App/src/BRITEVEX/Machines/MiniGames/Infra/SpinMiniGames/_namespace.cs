// Stand-in written from the program's callers: namespace BRITEVEX.Machines.MiniGames.Infra.SpinMiniGames is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Infra.SpinMiniGames
{
}
