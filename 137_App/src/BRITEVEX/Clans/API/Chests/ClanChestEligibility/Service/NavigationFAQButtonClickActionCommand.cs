// The clan navigation's FAQ page (registered by 123's ClansArenaModule as an IClanNavigationClickActionCommand): the
// clan questions (ShowClanQuestionsCommand, which the module registers and nothing else calls) in the page's holder, with
// its tokens, as the tutorial page shows the tutorial.
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Command;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Clans.Arena.Questions.Command;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class NavigationFAQButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        private readonly ShowClanQuestionsCommand _showClanQuestionsCommand;

        public NavigationFAQButtonClickActionCommand(ShowClanQuestionsCommand showClanQuestionsCommand)
        {
            _showClanQuestionsCommand = showClanQuestionsCommand;
        }

        public ClanNavigationType Type => ClanNavigationType.FAQ;

        public async Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel)
        {
            await _showClanQuestionsCommand.Execute(navigationClickActionModel.BaseController,
                navigationClickActionModel.ContentViewModel.Holder,
                navigationClickActionModel.ContentViewModel.DisposeToken,
                navigationClickActionModel.ContentViewModel.ExternalTokenSource);
            return ClanControllerResult.None;
        }
    }
}
