/*
 * Holds the data that ClanMemberContentController gets through WithData: the lobby service, the
 * content presenter, the user-list presenter and the opening source. The controller reads each
 * field through a property, and the clan model in the lobby service gives the clan id and type
 * used for invite links and analytics.
 */
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;

namespace BRITEVEX.Clans.Arena.Lobby.Controller.Model
{
    public class ClanLobbyMemberIncomingData
    {
        public readonly IClanLobbyService ClanLobbyService;
        public readonly IClanLobbyContentPresenter ClanLobbyContentPresenter;
        public readonly IClanUsersListPresenter UserListPresenter;
        public readonly ClanLobbyOpeningSource LobbyOpeningSource;

        public ClanLobbyMemberIncomingData(IClanLobbyService clanLobbyService,
            IClanLobbyContentPresenter clanLobbyContentPresenter,
            IClanUsersListPresenter userListPresenter,
            ClanLobbyOpeningSource lobbyOpeningSource)
        {
            ClanLobbyService = clanLobbyService;
            ClanLobbyContentPresenter = clanLobbyContentPresenter;
            UserListPresenter = userListPresenter;
            LobbyOpeningSource = lobbyOpeningSource;
        }
    }
}
