/*
 * Opens the clan tutorial by creating a ClanTutorialController as a child of the given controller
 * with a child view context, passing the optional content holder and token source through
 * ClanTutorialControllerParameters.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.Arena.Tutorial.Controller;
using BRITEVEX.AutofacExtensions.Controllers;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Commands;

namespace BRITEVEX.Clans.Arena.Tutorial.Command
{
    public class ShowClanTutorialCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public ShowClanTutorialCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        /// <summary>
        /// With contentHolder left null the tutorial runs as a popup; with a holder it is embedded
        /// there, and on stop the tutorial cancels tokenSource if one was given.
        /// </summary>
        public Task Execute(ControllerBase controller, ContainerNode contentHolder = null,
            CancellationToken disposeToken = default(CancellationToken),
            CancellationTokenSource tokenSource = null)
        {
            var parameters = new ClanTutorialControllerParameters(contentHolder, tokenSource);
            return controller.CreateAndAddController<ClanTutorialController, ClanTutorialControllerParameters, Unit>(
                _controllerFactory, _overlayFactory, parameters, viewContext: controller.ViewContext.CreateChild(),
                disposeToken: disposeToken);
        }
    }
}
