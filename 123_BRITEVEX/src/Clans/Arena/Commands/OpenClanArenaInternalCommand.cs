/*
 * Opens the clan arena in its regular flow as a child controller of the given controller. The
 * starting lobby content is wrapped in regular flow data inside the arena input parameters.
 * OpenClanArenaCommand, OpenClanWallCommand and OpenMascotItemsPageCommand all go through this
 * method, each with its own navigation type.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.Params;
using BRITEVEX.Clans.Arena.Navigation;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenClanArenaInternalCommand : IOpenClanArenaInternalCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public OpenClanArenaInternalCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        /// <summary>
        /// The returned task is the one produced by CreateAndAddController for the arena
        /// controller.
        /// </summary>
        public Task Execute(IControllerBase controller, ClanNavigationType beginLobbyContent,
            IViewContext viewContext = null)
        {
            return controller.CreateAndAddController<ClansArenaController, Monosyne.Unit>(_controllerFactory, _overlayFactory,
                ca => ca.CreateEx<ClansArenaController>(new ClanArenaInputParams(ArenaFlowType.Regular,
                    new ArenaRegularFlowData(beginLobbyContent))), viewContext: viewContext ?? controller.ViewContext);
        }
    }
}
