// Stand-in written from the program's callers: namespace BRITEVEX.LobbyView.UI is used here but not held by this program.

namespace BRITEVEX.LobbyView.UI
{
}
