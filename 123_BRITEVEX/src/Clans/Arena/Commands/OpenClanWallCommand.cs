/*
 * Opens the clan arena directly on the clan wall, but only when the player has a clan. It asks the
 * clan info provider for the current clan id, then gives up silently if the id is empty, the
 * controller has been stopped or the view is gone, and otherwise opens the arena on the Wall tab.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Provider;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenClanWallCommand : IOpenClanWallCommand
    {
        private readonly IClanInfoProvider _clanInfoProvider;
        private readonly IOpenClanArenaInternalCommand _openClanArenaInternalCommand;

        public OpenClanWallCommand(IClanInfoProvider clanInfoProvider, IOpenClanArenaInternalCommand openClanArenaInternalCommand)
        {
            _clanInfoProvider = clanInfoProvider;
            _openClanArenaInternalCommand = openClanArenaInternalCommand;
        }

        public async Task Execute(IControllerBase controller)
        {
            // The view context and stop token are captured before the await so they can be checked
            // once the id arrives.
            IViewContext viewContext = controller.ViewContext;
            CancellationToken stopToken = controller.StopToken;

            string clanId = await _clanInfoProvider.GetCurrentClanId();

            // An empty id means no clan, and the other two checks cover a controller or view that
            // went away during the await.
            if (clanId == string.Empty || stopToken.IsCancellationRequested || !viewContext.IsAlive) return;

            await _openClanArenaInternalCommand.Execute(controller, ClanNavigationType.Wall);
        }
    }
}
