/*
 * Opens the tournament arena after a widget click. It first fetches the current clan id. When that
 * id is null or empty, it shows an error presenter and waits for it. Then, unless this presenter
 * has been completed meanwhile, it runs the open-arena command with the clan id, tournament id and
 * view context id, and completes itself.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ClansTournaments.Common.Command;
using BRITEVEX.ClansTournaments.ErrorHandling.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Router
{
    public class ClansTournamentsMachineWidgetToArenaRouter : PresenterBase
    {
        private readonly IShowClansTournamentsArenaCommand _openArenaCommand;

        private readonly IClansTournamentsGetCurrentClanIdCommand _getCurrentClanIdCommand;

        private readonly string _tournamentId;
        
        private readonly IViewContext _viewContext;

        public ClansTournamentsMachineWidgetToArenaRouter(IShowClansTournamentsArenaCommand openArenaCommand,
            IClansTournamentsGetCurrentClanIdCommand getCurrentClanIdCommand, string tournamentId,
            IViewContext viewContext)
        {
            _openArenaCommand = openArenaCommand;
            _getCurrentClanIdCommand = getCurrentClanIdCommand;
            _tournamentId = tournamentId;
            _viewContext = viewContext;
        }

        protected override async Task OnInitialize()
        {
            var clanId = await GetCurrentClanId();

            if (string.IsNullOrEmpty(clanId))
            {
                await AddChild<ClansTournamentsErrorPresenter>().Observe();
            }

            // Checked after the awaits, so a presenter completed in the meantime does not open the
            // arena.
            if (Completed)
            {
                return;
            }

            await _openArenaCommand.Execute(clanId, _tournamentId, _viewContext.Id);

            Complete();
        }

        private Task<string> GetCurrentClanId()
        {
            // Passes DisposeToken so the lookup is tied to this presenter's lifetime.
            return _getCurrentClanIdCommand.Execute(DisposeToken);
        }

        protected override void OnDispose()
        {
        }
    }
}
