// Stand-in written from the program's callers: namespace MiniGames.Infra is used here but not held by this program.

namespace MiniGames.Infra
{
}
