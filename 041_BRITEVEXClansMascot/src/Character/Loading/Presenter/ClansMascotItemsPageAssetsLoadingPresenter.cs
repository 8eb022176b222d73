/*
 * Loads the items page assets during initialization and completes with the interactor's success
 * flag, so a parent awaiting the result can decide whether to go on. A false result is logged as
 * an error before completing, and the presenter's DisposeToken is the stop token.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Loading.Presenter
{
    internal class ClansMascotItemsPageAssetsLoadingPresenter : PresenterBase<bool>
    {
        private readonly IClansMascotItemsPageAssetsLoadingInteractor _assetsLoadingInteractor;


        public ClansMascotItemsPageAssetsLoadingPresenter(IClansMascotItemsPageAssetsLoadingInteractor assetsLoadingInteractor)
        {
            _assetsLoadingInteractor = assetsLoadingInteractor;
        }

        protected override async Task OnInitialize()
        {
            var result = await LoadAssets();

            if (result == false) {
                Log.Error("Resources did not loaded.");
            }

            // Reached on both outcomes; false here covers a handler failure and a cancelled token
            // alike.
            Complete(result);
        }


        protected override void OnDispose()
        {
        }

        private Task<bool> LoadAssets()
        {
            return _assetsLoadingInteractor.LoadAssets(DisposeToken);
        }


        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotItemsPageAssetsLoadingPresenter));

        #endregion
    }
}
