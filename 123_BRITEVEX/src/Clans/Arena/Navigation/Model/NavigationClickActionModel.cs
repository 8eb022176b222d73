/*
 * Readonly bundle of a controller, the clan lobby service, a content view model and a cache token,
 * passed on as one argument. Each field is set only by the constructor, with no null checks.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.Arena.Lobby.Service;

namespace BRITEVEX.Clans.Arena.Navigation.Model
{
    public class NavigationClickActionModel
    {
        public readonly ControllerBase BaseController;
        public readonly IClanLobbyService ClanLobbyService;
        public readonly ClanNavigationContentViewModel ContentViewModel;
        public readonly string CacheToken;
        
        public NavigationClickActionModel(ControllerBase baseController, IClanLobbyService clanLobbyService,
            ClanNavigationContentViewModel contentViewModel, string cacheToken)
        {
            BaseController = baseController;
            ClanLobbyService = clanLobbyService;
            ContentViewModel = contentViewModel;
            CacheToken = cacheToken;
        }
    }
}
