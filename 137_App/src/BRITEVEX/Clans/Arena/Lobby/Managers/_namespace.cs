// Stand-in written from the program's callers: namespace BRITEVEX.Clans.Arena.Lobby.Managers is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Lobby.Managers
{
}
