/*
 * Opens the Blast game tutorial as a child of a given controller. Execute creates
 * BlastGameTutorialController through the controller and overlay factories, hands it the game id
 * through SetAssetId, and returns the task from CreateAndAddController.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BlastGame.Tutorial.Controller;
using BRITEVEX.AutofacExtensions.Controllers;

namespace BRITEVEX.BlastGame.Tutorial.Command
{
    public class BlastGameOpenTutorialCommand
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerFactory _controllerFactory;

        public BlastGameOpenTutorialCommand(
            IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory)
        {
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
        }

        public Task Execute(ControllerBase controller, int gameId)
        {
            return controller.CreateAndAddController<BlastGameTutorialController, Unit>(
                _controllerFactory,
                _overlayFactory,
                c => { c.SetAssetId(gameId); });
        }
    }
}
