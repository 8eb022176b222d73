/*
 * Handles a click on the EditProfile navigation entry. It opens the user's profile limited to the
 * own-clan context; if that does not report success it logs and returns Unknown, otherwise it
 * refreshes the clan lobby model and returns ProfileChanged.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Logging;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Logs;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Clans.Arena.Profile.Command;
using XLog;
using BRITEVEX.Profile.API.Events.Params;

namespace BRITEVEX.Clans.Arena.Navigation.Content.Command
{
    public class NavigationProfileButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        private readonly OpenUserProfileCommand _openUserProfileCommand;
        
        private Logger Log => LogManager.Default.GetLogger<NavigationProfileButtonClickActionCommand>();

        public ClanNavigationType Type => ClanNavigationType.EditProfile;

        public NavigationProfileButtonClickActionCommand(OpenUserProfileCommand openUserProfileCommand)
        {
            _openUserProfileCommand = openUserProfileCommand;
        }

        public async Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel)
        {
            var profileOpeningResult = await _openUserProfileCommand.Execute(navigationClickActionModel.BaseController, OpeningCondition.OnlyMyClanContext);
            // Any result other than Success, not only explicit failures, takes this branch and
            // skips the lobby refresh.
            if (profileOpeningResult != ProfileOpeningResult.Success)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"Clan navigation click action {Type} completed with error.");
                return ClanControllerResult.Unknown;
            }
            
            var clanLobbyService = navigationClickActionModel.ClanLobbyService;
            // Awaited before returning so that, once ProfileChanged reaches the caller, the lobby
            // model has already been refreshed after the profile edit.
            await clanLobbyService.RefreshClanLobbyModel();
            
            return ClanControllerResult.ProfileChanged;
        }
    }   
}
