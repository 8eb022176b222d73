/*
 * Presenter step that loads the ended arena's asset group through its loading interactor and
 * completes with the bool outcome, logging an error on failure. It always completes, so the reader
 * of its result decides how to react to false.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter
{
    public class ClansTournamentsEndedArenaLoadingPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsEndedArenaLoadingPresenter));
        private readonly IClansTournamentsEndedArenaAssetsLoadingInteractor _loadingInteractor;

        public ClansTournamentsEndedArenaLoadingPresenter(
            IClansTournamentsEndedArenaAssetsLoadingInteractor loadingInteractor)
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
            return _loadingInteractor.LoadClansTournamentsEndedArenaAssets(DisposeToken);
        }
    }
}
