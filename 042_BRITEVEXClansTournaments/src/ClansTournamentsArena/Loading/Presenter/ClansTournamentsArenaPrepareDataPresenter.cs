/*
 * Presenter step that runs arena data preparation with the base class's DisposeToken and completes
 * with whether it succeeded, logging an error when it did not. A false result still completes the
 * presenter instead of leaving it pending.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter
{
    public class ClansTournamentsArenaPrepareDataPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsArenaPrepareDataPresenter));
        private readonly IClansTournamentsArenaPrepareDataInteractor _prepareDataInteractor;

        public ClansTournamentsArenaPrepareDataPresenter(
            IClansTournamentsArenaPrepareDataInteractor prepareDataInteractor)
        {
            _prepareDataInteractor = prepareDataInteractor;
        }

        protected override async Task OnInitialize()
        {
            var dataWasPrepared = await _prepareDataInteractor.PrepareTournamentsArenaData(DisposeToken);

            if (!dataWasPrepared)
                Log.Error($"Data for Clans Tournaments arena were not prepared.");

            Complete(dataWasPrepared);
        }

        protected override void OnDispose()
        {
        }
    }
}
