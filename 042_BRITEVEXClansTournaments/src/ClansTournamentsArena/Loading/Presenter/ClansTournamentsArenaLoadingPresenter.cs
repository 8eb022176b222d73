/*
 * Presenter step that loads the active arena's assets through the loading interactor and completes
 * with the bool outcome, logging an error on failure. It completes on failure too, so whoever
 * reads its result decides what to do with false.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter
{
    public class ClansTournamentsArenaLoadingPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsArenaLoadingPresenter));
        private readonly IClansTournamentsArenaAssetsLoadingInteractor _loadingInteractor;

        public ClansTournamentsArenaLoadingPresenter(
            IClansTournamentsArenaAssetsLoadingInteractor loadingInteractor)
        {
            _loadingInteractor = loadingInteractor;
        }

        protected override async Task OnInitialize()
        {
            var assetsLoaded = await LoadAssets();

            if (!assetsLoaded)
                Log.Error($"Resources did not loaded.");

            Complete(assetsLoaded);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// The base class's DisposeToken is the stop token, and its cancellation makes the
        /// interactor return false.
        /// </summary>
        private Task<bool> LoadAssets()
        {
            return _loadingInteractor.LoadClansTournamentsAssets(DisposeToken);
        }
    }
}
