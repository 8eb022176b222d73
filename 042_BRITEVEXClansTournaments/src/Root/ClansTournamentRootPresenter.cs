/*
 * Root presenter that adds the machine widget registration presenter and the win root presenter as
 * children on initialization, then finishes synchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Presenter;
using BRITEVEX.ClansTournaments.ClansTournamentsWinPopup.Root;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.Root
{
    public class ClansTournamentRootPresenter : PresenterBase
    {
        protected override Task OnInitialize()
        {
            AddChild<ClansTournamentsMachineWidgetRegistrationPresenter>();
            AddChild<ClansTournamentsWinRootPresenter>();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
