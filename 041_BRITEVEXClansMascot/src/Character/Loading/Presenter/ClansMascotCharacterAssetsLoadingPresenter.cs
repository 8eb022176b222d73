/*
 * Loads the mascot character assets during initialization and completes with the interactor's
 * success flag, so a parent awaiting this presenter's result can decide whether to continue. A
 * failed load is logged as an error before completing. The presenter's DisposeToken is passed as
 * the stop token.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Loading.Presenter
{
    internal class ClansMascotCharacterAssetsLoadingPresenter : PresenterBase<bool>
    {
        private readonly IClansMascotCharacterAssetsLoadingInteractor _assetsLoadingInteractor;


        public ClansMascotCharacterAssetsLoadingPresenter(IClansMascotCharacterAssetsLoadingInteractor assetsLoadingInteractor)
        {
            _assetsLoadingInteractor = assetsLoadingInteractor;
        }


        protected override async Task OnInitialize()
        {
            var result = await LoadAssets();

            if (result == false) {
                Log.Error("Resources did not loaded.");
            }

            // Complete runs on both outcomes, so an observer always gets a result; false covers
            // both a failed and a cancelled load.
            Complete(result);
        }


        private Task<bool> LoadAssets()
        {
            return _assetsLoadingInteractor.LoadClansMascotCharacterAssets(DisposeToken);
        }


        protected override void OnDispose()
        {
        }

        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotCharacterAssetsLoadingPresenter));

        #endregion
    }
}
