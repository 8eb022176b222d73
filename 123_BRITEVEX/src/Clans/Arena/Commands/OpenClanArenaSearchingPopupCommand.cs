/*
 * Opens the clan arena in its search flow as a child of the given controller. Unlike the internal
 * regular-flow command, it passes no flow data and no explicit view context, so only the Search
 * flow type reaches the arena.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.Params;
using BRITEVEX.Clans.Arena.Interfaces.Command;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenClanArenaSearchingPopupCommand : IOpenClanArenaSearchingPopupCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public OpenClanArenaSearchingPopupCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        /// <summary>
        /// The returned task is the one produced by CreateAndAddController for the arena
        /// controller.
        /// </summary>
        public Task Execute(ControllerBase controller) =>
            controller.CreateAndAddController<ClansArenaController, Monosyne.Unit>(_controllerFactory, _overlayFactory,
                ca => ca.CreateEx<ClansArenaController>(new ClanArenaInputParams(ArenaFlowType.Search)));
    }
}
