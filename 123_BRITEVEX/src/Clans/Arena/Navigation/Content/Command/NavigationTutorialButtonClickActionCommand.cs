/*
 * Handles a click on the Tutorial navigation entry by running the clan tutorial command with the
 * base controller and the content view model's holder, dispose token and external token source.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Clans.Arena.Tutorial.Command;

namespace BRITEVEX.Clans.Arena.Navigation.Content.Command
{
    public class NavigationTutorialButtonClickActionCommand : IClanNavigationClickActionCommand
    {
        private readonly ShowClanTutorialCommand _showClanTutorialCommand;

        public ClanNavigationType Type { get; } = ClanNavigationType.Tutorial;

        public NavigationTutorialButtonClickActionCommand(ShowClanTutorialCommand showClanTutorialCommand)
        {
            _showClanTutorialCommand = showClanTutorialCommand;
        }

        public async Task<ClanControllerResult> Execute(NavigationClickActionModel navigationClickActionModel)
        {
            await _showClanTutorialCommand.Execute(navigationClickActionModel.BaseController,
                navigationClickActionModel.ContentViewModel.Holder,
                navigationClickActionModel.ContentViewModel.DisposeToken, 
                navigationClickActionModel.ContentViewModel.ExternalTokenSource);
            
            // None is returned whatever the tutorial does, and only after the tutorial command's
            // task finishes.
            return ClanControllerResult.None;
        }
    }
}
