// The clan navigation's Chests page (registered by 123's ClansArenaModule as an IClanNavigationClickActionCommand): the
// clan's reward page (OpenClanRewardPageCommand, which the module registers and nothing else calls) for the chests of
// the lobby's clan, in the page's holder, with its tokens, as the FAQ page shows the questions.
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Chests;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class NavigationChestRewardButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        private readonly IOpenClanRewardPageCommand _openClanRewardPageCommand;

        public NavigationChestRewardButtonClickActionCommand(IOpenClanRewardPageCommand openClanRewardPageCommand)
        {
            _openClanRewardPageCommand = openClanRewardPageCommand;
        }

        public ClanNavigationType Type => ClanNavigationType.Chests;

        public async Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel)
        {
            await _openClanRewardPageCommand.Execute(navigationClickActionModel.ClanLobbyService.ClanLobbyModel.ClanChestsModel,
                navigationClickActionModel.BaseController,
                navigationClickActionModel.ContentViewModel.Holder,
                navigationClickActionModel.ContentViewModel.DisposeToken,
                navigationClickActionModel.ContentViewModel.ExternalTokenSource);
            return ClanControllerResult.None;
        }
    }
}
