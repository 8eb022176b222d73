/*
 * Holds the data needed to open a clan lobby. The view context and lobby service go to the
 * ContentIncomingData base, and the class adds the opening source, clan id, user role, cache token
 * and clan view context id. The last four have the same shape as the arguments of
 * ClanLobbyMascotController.Parameters.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.Model;
using BRITEVEX.Clans.Arena.Lobby.Service;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Lobby.Controller.Model
{
    public class ClanLobbyIncomingData : ContentIncomingData
    {
        public readonly ClanLobbyOpeningSource LobbyOpeningSource;
        public readonly string ClanId;
        public readonly ClanUserRole UserRole;
        public readonly string CacheToken;
        public readonly string ClanViewContextId;

        public ClanLobbyIncomingData(ClanLobbyOpeningSource lobbyOpeningSource, string clanId, ClanUserRole userRole,
            IViewContext viewContext, string clanViewContextId, IClanLobbyService clanLobbyService, string cacheToken)
            : base(viewContext, clanLobbyService)
        {
            LobbyOpeningSource = lobbyOpeningSource;
            ClanId = clanId;
            UserRole = userRole;
            CacheToken = cacheToken;
            ClanViewContextId = clanViewContextId;
        }
    }
}
