/*
 * Opens the blast game popup. Execute creates a BlastGamePopupController as a child of the given
 * controller, using the controller and overlay factories, and passes the pick game id as its
 * parameter.
 */
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BlastGame.Controller;
using System.Threading.Tasks;

namespace BRITEVEX.BlastGame.Command
{
    public class BlastGameStartCommand
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerFactory _controllerFactory;

        public BlastGameStartCommand(
            IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory)
        {
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
        }

        public Task Execute(
            ControllerBase controller,
            int id)
        {
            // The returned task comes from CreateAndAddController, and the progress panel's
            // OpenBoard awaits it before it refreshes the panel.
            return controller.CreateAndAddController<BlastGamePopupController, Unit>(
                _controllerFactory,
                _overlayFactory,
                c => c.WithParameters(id));
        }
    }
}
