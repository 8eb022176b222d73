/*
 * Wraps DashesBankCollectController in a command: Execute runs it as a child of the given parent
 * with the reward id and returns the popup result that the controller completes with.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Dashes.Bank.Controller;
using BRITEVEX.Dashes.Common;

namespace BRITEVEX.Dashes.Bank.Command
{
    public class DashesBankCollectCommand
    {
        private readonly IControllerRunner _controllerRunner;

        public DashesBankCollectCommand(IControllerRunner controllerRunner)
        {
            _controllerRunner = controllerRunner;
        }

        public Task<DashesPopupResult> Execute(IControllerBase parent, string arenaRewardId)
        {
            // The child runs in the parent's view context and is handed the parent's stop token.
            return _controllerRunner.Run<DashesBankCollectController, DashesBankCollectController.Parameters,
                DashesPopupResult>(parent, new DashesBankCollectController.Parameters(arenaRewardId), null, null, parent.ViewContext, parent.StopToken);
        }
    }
}
