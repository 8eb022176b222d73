/*
 * Loads the asset group clans_mascot_tutorial through the assets loading interactor on
 * initialization and completes with the load result. A false result is logged as an error and
 * still completes the presenter, so callers must check the returned value.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter {
    internal class ClansMascotTutorialAssetsLoadingPresenter : PresenterBase<bool> {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotTutorialAssetsLoadingPresenter));
        private readonly IClansMascotAssetsLoadingInteractor _assetsLoadingInteractor;

        public ClansMascotTutorialAssetsLoadingPresenter(IClansMascotAssetsLoadingInteractor assetsLoadingInteractor) {
            _assetsLoadingInteractor = assetsLoadingInteractor;
        }

        protected override async Task OnInitialize() {
            var loaded = await LoadAssets();
            if (loaded == false)
                Log.Error("Resources did not loaded.");
            Complete(loaded);
        }
        private Task<bool> LoadAssets() {
            return _assetsLoadingInteractor.LoadAssets("clans_mascot_tutorial", DisposeToken);
        }
        protected override void OnDispose() { }
    }
}
