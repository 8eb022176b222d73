// Stand-in written from the program's callers: namespace Machines.MiniGames.Infra is used here but not held by this program.

namespace Machines.MiniGames.Infra
{
}
