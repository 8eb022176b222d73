// Stand-in written from the program's callers: BRITEVEX.Clans.Arena.Navigation.Controller.ClanNavigationPopupController is used here but not held by this program.

namespace BRITEVEX.Clans.Arena.Navigation.Controller
{
    public partial class ClanNavigationPopupController
    {
        public virtual void WithData(string clanId, global::BRITEVEX.Clans.API.Model.ClanUserRole clanUserRole, global::BRITEVEX.Clans.Arena.Lobby.Model.ClanLobbyOpeningSource lobbyOpeningSource, global::BRITEVEX.Clans.Arena.Navigation.ClanNavigationType beginLobbyContent) { }
    }
}
