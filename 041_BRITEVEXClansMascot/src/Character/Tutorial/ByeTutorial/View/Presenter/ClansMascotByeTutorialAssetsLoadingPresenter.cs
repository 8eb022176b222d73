/*
 * Loads the asset group named clans_mascot_bye_tutorial through the assets loading interactor when
 * the presenter initializes, and completes with whether loading succeeded. A failed load is logged
 * as an error but still completes the presenter, with false, so the caller has to check the value.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View.Presenter {
    internal class ClansMascotByeTutorialAssetsLoadingPresenter : PresenterBase<bool> {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotByeTutorialAssetsLoadingPresenter));
        private readonly IClansMascotAssetsLoadingInteractor _assetsLoadingInteractor;

        public ClansMascotByeTutorialAssetsLoadingPresenter(IClansMascotAssetsLoadingInteractor assetsLoadingInteractor) {
            _assetsLoadingInteractor = assetsLoadingInteractor;
        }

        protected override async Task OnInitialize() {
            var loaded = await LoadAssets();
            if (loaded == false)
                Log.Error("Resources did not loaded.");
            Complete(loaded);
        }
        private Task<bool> LoadAssets() {
            return _assetsLoadingInteractor.LoadAssets("clans_mascot_bye_tutorial", DisposeToken);
        }
        protected override void OnDispose() { }
    }
}
