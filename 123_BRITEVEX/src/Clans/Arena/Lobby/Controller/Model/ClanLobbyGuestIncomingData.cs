/*
 * Holds the data that opens the lobby for a guest: the clan model, the content presenter and the
 * opening source. Unlike the member data, it carries the clan model itself rather than a lobby
 * service, and it has no user-list presenter. All fields are readonly and set once in the
 * constructor.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.View.Presenter.Interface;

namespace BRITEVEX.Clans.Arena.Lobby.Controller.Model
{
    public class ClanLobbyGuestIncomingData
    {
        public readonly ClanModel ClanModel;
        public readonly IClanLobbyContentPresenter ClanLobbyContentPresenter;
        public readonly ClanLobbyOpeningSource LobbyOpeningSource;

        public ClanLobbyGuestIncomingData(ClanModel clanModel,
            IClanLobbyContentPresenter clanLobbyContentPresenter,
            ClanLobbyOpeningSource lobbyOpeningSource)
        {
            ClanModel = clanModel;
            ClanLobbyContentPresenter = clanLobbyContentPresenter;
            LobbyOpeningSource = lobbyOpeningSource;
        }
    }
}
