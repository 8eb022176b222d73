/*
 * Shows the restore-your-balance popups in the lobby. On start it subscribes to the service's
 * received event and then tries once right away, so a model that arrived before the start is still
 * shown. Each attempt takes the service's pending model, which the service clears on read, and
 * runs the show-popups command only when one was pending. OnStop removes the handler, and the
 * latest model then waits in the service until the next start.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RestoreYourBalance.Command;
using BRITEVEX.RestoreYourBalance.Model;
using BRITEVEX.RestoreYourBalance.Service;

namespace BRITEVEX.RestoreYourBalance.Controller
{
    public class RestoreYourBalanceLobbyTriggerController : ControllerBase
    {
        private readonly IRestoreYourBalanceService _restoreYourBalanceService;
        private readonly ICommandFactory _commandFactory;

        public RestoreYourBalanceLobbyTriggerController(IRestoreYourBalanceService restoreYourBalanceService, 
                                                        ICommandFactory commandFactory)
        {
            _restoreYourBalanceService = restoreYourBalanceService;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {

        }

        protected override async void OnStart()
        {
            _restoreYourBalanceService.RestoreYourBalanceReceived += HandleMessage;
            await ShowRestoreYourBalance();
        }

        private async void HandleMessage()
        {
            await ShowRestoreYourBalance();
        }

        private Task ShowRestoreYourBalance()
        {
            var model = _restoreYourBalanceService.GetLastUnhandledModel();

            // Equals falls back to reference comparison, because the model does not override it,
            // so only the shared Empty instance counts as nothing pending.
            if (!Equals(model, RestoreYourBalanceModel.Empty))
            {
                return _commandFactory.Get<RestoreYourBalanceShowPopupsCommand>().Execute(this, model);
            }

            return TaskUtils.CompletedTask;
        }

        protected override void OnStop()
        {
            _restoreYourBalanceService.RestoreYourBalanceReceived -= HandleMessage;
        }

        protected override void OnDispose()
        {
            
        }
    }
}
