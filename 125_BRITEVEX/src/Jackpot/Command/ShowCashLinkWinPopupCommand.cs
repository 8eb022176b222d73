/*
 * Shows the CashLink win popup on the slot composite controller and answers with the popup's
 * double result. The popup controller is built through CreateEx with Parameters carrying the
 * minigame creation task. The popup therefore receives the response, and this command does not
 * await it itself. RunJackpotMinigameCommand reaches this command over the event bus for CashLink
 * games.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Controller;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.Jackpot.Command
{
    public class ShowCashLinkWinPopupCommand : EventBusCommand<ShowCashLinkWinPopupCommandParameters>
    {
        private readonly ModulesOrchestrator _orchestrator;
        private readonly ControllerFactory _controllerContext;
        private readonly IOverlayFactory _overlayFactory;
        
        public ShowCashLinkWinPopupCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            ModulesOrchestrator orchestrator,
            ControllerFactory controllerContext,
            IOverlayFactory overlayFactory)
            : base(responseWithTopic, busService)
        {
            _orchestrator = orchestrator;
            _controllerContext = controllerContext;
            _overlayFactory = overlayFactory;
        }

        protected override async Task ProcessCommand(ShowCashLinkWinPopupCommandParameters param)
        {
            var controller = _orchestrator.GetByTag("SlotCompositeController");
            
            var parameters = new CashLinkWinPopupController.Parameters()
            {
                CreateGameTask = param.CreateMinigameResponse
            };
            // The factory lambda creates the popup controller with its parameters. The await lasts
            // until that controller yields its double value.
            var result = await controller.CreateAndAddController<CashLinkWinPopupController, double>(
                _controllerContext,
                _overlayFactory,
                cf => cf.CreateEx<CashLinkWinPopupController, CashLinkWinPopupController.Parameters>(parameters));
            
            // The popup's value is returned as the command's answer.
            Result = result;
        }
    }
}
