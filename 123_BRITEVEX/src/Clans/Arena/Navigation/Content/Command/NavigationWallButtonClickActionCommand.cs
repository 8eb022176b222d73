/*
 * Handles a click on the Wall navigation entry. It rejects three shared lobby model instances with
 * a logged Error result; otherwise it builds wall start parameters from the clan, its users and
 * the content view model and publishes them as an OpenWallClicked event on the BRITEVEX.Wall
 * channel. The work is synchronous, so results are wrapped with Task.FromResult.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Logging;
using BRITEVEX.Clans.Arena.Builders;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;
using BRITEVEX.Clans.Arena.Logs;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Wall.API.Models;
using XLog;

namespace BRITEVEX.Clans.Arena.Navigation.Content.Command
{
    public class NavigationWallButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        private readonly ClanWallParametersBuilder _wallParametersBuilder;
        private readonly IEventBusService _eventBus;
        
        private Logger Log => LogManager.Default.GetLogger<NavigationWallButtonClickActionCommand>();

        public ClanNavigationType Type => ClanNavigationType.Wall;

        public NavigationWallButtonClickActionCommand(ClanWallParametersBuilder wallParametersBuilder,
            IEventBusService eventBus)
        {
            _wallParametersBuilder = wallParametersBuilder;
            _eventBus = eventBus;
        }

        public Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel)
        {
            var clansLobbyModel = navigationClickActionModel.ClanLobbyService.ClanLobbyModel;
            // Compared with == against the shared Empty, WithError and ClanNotFound instances; any
            // other model has its ClanModel and ClanUserListModel passed to the builder below.
            if (clansLobbyModel == ClanLobbyModel.Empty 
                || clansLobbyModel == ClanLobbyModel.WithError
                || clansLobbyModel == ClanLobbyModel.ClanNotFound)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"Clan navigation click action {Type} completed with error.");
                return Task.FromResult(ClanControllerResult.Error);
            }

            // The child view context is created with CancellationToken.None, so creating it is not
            // tied to any cancellation token.
            var wallStartParameters = _wallParametersBuilder
                .Build(clansLobbyModel.ClanModel, 
                    clansLobbyModel.ClanUserListModel.Users, 
                    navigationClickActionModel.BaseController.ViewContext.CreateChild(CancellationToken.None),
                    navigationClickActionModel.ContentViewModel.DisposeToken,
                    navigationClickActionModel.ContentViewModel.Holder,
                    navigationClickActionModel.ContentViewModel.ExternalTokenSource);

            // Publishing does not wait for the wall to open; None is returned right away whatever
            // the subscribers do.
            _eventBus.Publish("BRITEVEX.Wall", "OpenWallClicked", wallStartParameters);

            return Task.FromResult(ClanControllerResult.None);
        }
    }
}
