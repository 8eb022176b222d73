/*
 * Loads the assets tagged "clan_mascot_preview_lobby" during initialization and completes with the
 * load's success flag, logging an error first when it fails. It uses the tag-driven interactor,
 * which passes the handler's flag through without rechecking cancellation.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Loading.Presenter
{
    internal class ClansMascotClanPreviewAssetsLoadingPresenter : PresenterBase<bool>
    {
        private readonly IClansMascotAssetsLoadingInteractor _assetsLoadingInteractor;


        public ClansMascotClanPreviewAssetsLoadingPresenter(IClansMascotAssetsLoadingInteractor assetsLoadingInteractor)
        {
            _assetsLoadingInteractor = assetsLoadingInteractor;
        }

        protected override async Task OnInitialize()
        {
            var result = await LoadAssets();

            if (result == false) {
                Log.Error("Resources did not loaded.");
            }

            // Complete is called whether or not the load succeeded, so observers always receive a
            // true or false result.
            Complete(result);
        }


        protected override void OnDispose()
        {
        }

        private Task<bool> LoadAssets()
        {
            return _assetsLoadingInteractor.LoadAssets("clan_mascot_preview_lobby", DisposeToken);
        }


        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotClanPreviewAssetsLoadingPresenter));

        #endregion
    }
}
