/*
 * Writes the stored recompletion user state into the progress bar in one synchronous pass, then
 * completes. Points and max points set the fill and the text, and the prize image URL is looked up
 * in the dynamic asset storage using the model's asset id and the configured asset name. It reads
 * whatever state model is in storage at the moment it runs.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Storage;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
    internal class StarterKitUpdateRecompletionUserStatePresenter : PresenterBase
    {
        private readonly IStarterKitUserStateStorage _stateStorage;
        private readonly IStarterKitDynamicAssetsStorage _assetsStorage;
        private readonly IStarterKitProgressBarView _view;
        private readonly IStarterKitConfig _config;

        public StarterKitUpdateRecompletionUserStatePresenter(IStarterKitUserStateStorage stateStorage,
            IStarterKitDynamicAssetsStorage assetsStorage, IStarterKitProgressBarView view, IStarterKitConfig config)
        {
            _stateStorage = stateStorage;
            _assetsStorage = assetsStorage;
            _view = view;
            _config = config;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            UpdateProgress();
            Complete();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        #endregion

        private void UpdateProgress()
        {
            // Reads the latest model that was put into the user-state storage.
            var model = _stateStorage.StarterKitUserState;
            SetUserProgress(model);
        }

        private void SetUserProgress(StarterKitUserStateModel model)
        {
            _view.SetProgress(model.Points, model.MaxPoints);
            // For example, 40 points out of 100 gives the text "40/100".
            _view.SetProgressText($"{model.Points}/{model.MaxPoints}");

            // If the asset id or the name is missing, the storage logs an error and returns an
            // empty string, which is then passed to the view as the image URL.
            var assetUrl = _assetsStorage.GetAssetUrl(model.AssetId, _config.RecompletionFinalPrizeAssetIName);
            _view.SetRecompletionPrizeImage(assetUrl);
        }
    }
}
