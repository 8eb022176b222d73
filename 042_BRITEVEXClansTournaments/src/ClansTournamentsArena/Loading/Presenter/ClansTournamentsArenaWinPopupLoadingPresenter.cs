/*
 * Presenter step that loads the win popup's assets through the shared win-assets interactor and
 * completes with the bool outcome, logging an error on failure. ClansTournamentsWinArenaPresenter
 * reads this result and shows an error popup when it is false.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.WinPopupShared.Loading;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter
{
    public class ClansTournamentsArenaWinPopupLoadingPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsArenaWinPopupLoadingPresenter));
        private readonly IClansTournamentsWinAssetsLoadingInteractor _assetsLoadingInteractor;

        public ClansTournamentsArenaWinPopupLoadingPresenter(
            IClansTournamentsWinAssetsLoadingInteractor assetsLoadingInteractor)
        {
            _assetsLoadingInteractor = assetsLoadingInteractor;
        }

        protected override async Task OnInitialize()
        {
            var assetsLoaded = await LoadAssets();

            if (!assetsLoaded)
                Log.Error("Win popup resources did not loaded.");

            Complete(assetsLoaded);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// The base class's DisposeToken is handed to the interactor as the cancellation token for
        /// the asset load.
        /// </summary>
        private Task<bool> LoadAssets()
        {
            return _assetsLoadingInteractor.LoadClansTournamentsWinAssets(DisposeToken);
        }
    }
}
