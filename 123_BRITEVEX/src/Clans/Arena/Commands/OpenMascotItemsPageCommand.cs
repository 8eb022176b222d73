/*
 * Opens the clan arena directly on the mascot items page, but only when the player has a clan. It
 * fetches the current clan id and stops without effect if the id is empty, the controller's stop
 * token fired or the view died. Otherwise it opens the arena on the MascotItems tab.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Provider;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class OpenMascotItemsPageCommand : IOpenMascotItemsPageCommand
    {
        private readonly IClanInfoProvider _clanInfoProvider;
        private readonly IOpenClanArenaInternalCommand _openClanArenaInternalCommand;

        public OpenMascotItemsPageCommand(IClanInfoProvider clanInfoProvider, IOpenClanArenaInternalCommand openClanArenaInternalCommand)
        {
            _clanInfoProvider = clanInfoProvider;
            _openClanArenaInternalCommand = openClanArenaInternalCommand;
        }

        public async Task Execute(IControllerBase controller)
        {
            IViewContext viewContext = controller.ViewContext;
            CancellationToken stopToken = controller.StopToken;

            // Awaiting here gives the controller time to stop, which is why the checks below run
            // after the call.
            string clanId = await _clanInfoProvider.GetCurrentClanId();

            if (clanId == string.Empty || stopToken.IsCancellationRequested || !viewContext.IsAlive) return;

            await _openClanArenaInternalCommand.Execute(controller, ClanNavigationType.MascotItems);
        }
    }
}
