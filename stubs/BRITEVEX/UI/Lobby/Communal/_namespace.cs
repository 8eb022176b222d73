// Stand-in written from the program's callers: namespace BRITEVEX.UI.Lobby.Communal is used here but not held by this program.

namespace BRITEVEX.UI.Lobby.Communal
{
}
