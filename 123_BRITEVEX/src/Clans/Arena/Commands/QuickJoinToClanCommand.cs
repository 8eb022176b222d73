/*
 * Opens the clans arena in its quick join flow as a child of the given controller.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Controller.Params;
using BRITEVEX.Shared;
using IControllerFactory = BRITEVEX.AutofacExtensions.Factories.IControllerFactory;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class QuickJoinToClanCommand : IQuickJoinToClanCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public QuickJoinToClanCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        public Task Execute(IControllerBase controller)
        {
            // The callback builds a ClansArenaController from ClanArenaInputParams set to
            // QuickJoin. The extension method adds it under the given controller using both
            // injected factories. Its task is returned without being awaited, so the caller awaits
            // completion itself.
            return controller.CreateAndAddController<ClansArenaController, Unit>(_controllerFactory, _overlayFactory,
                fcb => fcb.CreateEx<ClansArenaController>(
                    new ClanArenaInputParams(ArenaFlowType.QuickJoin)));
        }
    }
}
