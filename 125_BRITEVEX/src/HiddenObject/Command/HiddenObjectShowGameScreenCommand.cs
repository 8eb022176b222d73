/*
 * Runs the hidden-object game screen as a child controller of the given controller and reacts to
 * how it ended. After the game controller returns, an Error result shows a modal error popup. A
 * ShowOffer result hands off to the offer command with the out-of-time transaction source and
 * trigger. Any other result does nothing. Both follow-ups are passed the parent controller's stop
 * token.
 */
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.HiddenObject.Controller;
using BRITEVEX.HiddenObject.UI;

namespace BRITEVEX.HiddenObject.Command
{
    public class HiddenObjectShowGameScreenCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;
        private readonly ICommandFactory _commandFactory;

        public HiddenObjectShowGameScreenCommand(UIFactory uiFactory, IControllerFactory controllerFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _commandFactory = commandFactory;
        }

        public async Task Execute(ControllerBase controller)
        {
            var result = await controller.CreateAndAddController<HiddenObjectGameController, HiddenObjectMinigameResult>(_controllerFactory, _overlayFactory);
            // Follow-ups run only when the result reports IsCompleted; otherwise the method
            // returns without showing anything.
            if (result.IsCompleted)
            {
                if (result.Result == HiddenObjectMinigameResult.Error)
                {
                    var popup = _uiFactory.CreateAndInitialize<HiddenObjectMinigameErrorPopup>();
                    await controller.ViewContext.ShowModal(popup, controller.StopToken);
                }
                else if (result.Result == HiddenObjectMinigameResult.ShowOffer)
                {
                    // The offer command is resolved from the command factory on each call rather
                    // than held as a field.
                    HiddenObjectShowOfferCommand showOfferCommand = _commandFactory.Get<HiddenObjectShowOfferCommand>();
                    await showOfferCommand.Execute(Payments.API.Model.TransactionSourceType.HiddenObjectOutOfTime, FeatureOffer.API.FeatureOfferTrigger.HiddenObjectOutOfTime, controller.StopToken);
                }
            }
        }
    }
}
