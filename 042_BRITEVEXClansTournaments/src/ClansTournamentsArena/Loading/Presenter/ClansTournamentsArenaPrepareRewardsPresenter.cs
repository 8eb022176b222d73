/*
 * Presenter step that runs arena reward preparation with the base class's DisposeToken and
 * completes with whether it succeeded, logging an error when it did not. Failure still completes
 * the presenter, so the reader of its bool result handles the false case.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter
{
    public class ClansTournamentsArenaPrepareRewardsPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsArenaPrepareRewardsPresenter));
        private readonly IClansTournamentsArenaPrepareRewardsInteractor _prepareRewardsInteractor;

        public ClansTournamentsArenaPrepareRewardsPresenter(
            IClansTournamentsArenaPrepareRewardsInteractor prepareRewardsInteractor)
        {
            _prepareRewardsInteractor = prepareRewardsInteractor;
        }

        protected override async Task OnInitialize()
        {
            var dataWasPrepared = await _prepareRewardsInteractor.PrepareTournamentsRewardsData(DisposeToken);

            if (!dataWasPrepared)
                Log.Error($"Rewards for Clans Tournaments arena were not prepared.");

            Complete(dataWasPrepared);
        }

        protected override void OnDispose()
        {
        }
    }
}
