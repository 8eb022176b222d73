/*
 * Ties the panel, progress and character presenters to one panel view and the shared mission view
 * model. Initialize sets up progress from the current UI config, then loads assets according to
 * the mode: in the background in free spins, awaited for an active mission, or none for an
 * inactive one. It then subscribes to view model updates, which Dispose removes. Show and Hide
 * pass through to the panel presenter.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.StoriesMissions.Model.ViewModel;
using BRITEVEX.StoriesMissions.Presenter.ViewContract;
using BRITEVEX.StoriesMissions.Provider.Progress;
using BRITEVEX.StoriesMissions.View;

namespace BRITEVEX.StoriesMissions.Presenter {
    public class StoriesMissionPresentersFacade : IDisposable {
        /// <summary>
        /// Lets a container build the facade from a view, a progress provider and the view model
        /// while supplying the presenter factory itself.
        /// </summary>
        public delegate StoriesMissionPresentersFacade Factory(StoriesMissionProgressPanel view, IStoriesMissionProgressProvider progressProvider, IStoriesMissionViewModelObservable viewModel);

        private readonly StoriesMissionPanelPresenter _panelPresenter;
        private readonly StoriesMissionPanelProgressPresenter _panelProgressPresenter;
        private readonly StoriesMissionCharacterPresenter _panelCharacterPresenter;
        private readonly IStoriesMissionViewModelObservable _viewModel;

        public StoriesMissionPresentersFacade(IPresenterFactory presenterFactory,
            IStoriesMissionProgressProvider progressProvider,
            StoriesMissionProgressPanel view,
            IStoriesMissionViewModelObservable viewModel) {
            // All three presenters share the same view object, each through its own view contract.
            _panelPresenter = presenterFactory.Create<StoriesMissionPanelPresenter, IStoriesMissionPanelView>(view);
            _panelProgressPresenter = presenterFactory.CreateWithParam<StoriesMissionPanelProgressPresenter, IStoriesMissionProgressView, IStoriesMissionProgressProvider>(view, progressProvider);
            _panelCharacterPresenter = presenterFactory.CreateWithParam<StoriesMissionCharacterPresenter, IStoriesMissionProgressView, IStoriesMissionProgressProvider>(view, progressProvider);
            _viewModel = viewModel;
        }

        public async Task Initialize() {
            // Requires the view model's panel UI config and slot state to be set, since both are
            // read here before any null check.
            _panelProgressPresenter.InitProgress(_viewModel.StoriesMissionPanelUiConfig.InitialProgress, _viewModel.StoriesMissionPanelUiConfig.TargetProgress);
            if (_viewModel.SlotState.IsFreeSpins) {
                _panelCharacterPresenter.SetFreeSpinsMode(true);
                // Not awaited, so Initialize continues while the assets load.
                InitPanelAssetsInBackground();
            } 
            else if (_viewModel.StoriesMissionPanelUiConfig.IsActive) {
                _panelCharacterPresenter.SetFreeSpinsMode(false);
                await InitPanelAssets();
            } else {
                _panelCharacterPresenter.SetInActiveMission();
            }
            // Subscribed only after the active-mission asset load completes, so view model updates
            // raised while that load is awaited do not reach these handlers.
            _viewModel.SlotStateUpdated += OnSlotStateUpdated;
            _viewModel.PanelUiConfigUpdated += OnPanelUiConfigUpdated;
            if (_viewModel.StoriesMissionPanelUiConfig != null) {
                _panelPresenter.SetChapterIndex(_viewModel.StoriesMissionPanelUiConfig.ChapterIndex);
            }
        }

        public void Show() {
            _panelPresenter.ShowPanel(_viewModel);
        }
        
        public Task Hide(CancellationToken token) {
            return _panelPresenter.HidePanel(token);
        }

        public void Dispose() {
            _viewModel.SlotStateUpdated -= OnSlotStateUpdated;
            _viewModel.PanelUiConfigUpdated -= OnPanelUiConfigUpdated;
        }

        /// <summary>
        /// async void: a failure is raised on the caller's context instead of being dropped.
        /// </summary>
        private async void InitPanelAssetsInBackground() {
            // InitPanelAssets starts on a thread-pool thread rather than on the caller's thread.
            await Task.Run(InitPanelAssets);
        }

        private Task InitPanelAssets() {
            var watermarkImageTask = _panelCharacterPresenter.SetAssets(_viewModel.StoriesMissionPanelUiConfig.Assets.ProgressAssets,
                _viewModel.StoriesMissionPanelUiConfig.InitialStep);
            var watermarkIconTask = _panelPresenter.SetWatermarkImage(_viewModel.StoriesMissionPanelUiConfig.Assets.WatermarkIconUrl);
            // The background comes only from the line at step 0 and is skipped when that line is
            // missing or has no background URL.
            if (_viewModel.StoriesMissionPanelUiConfig.Assets.ProgressAssets.TryGetValue(0, out var lineAsset) && lineAsset.BackgroundImageUrl != null) {
                var panelBackgroundTask = _panelPresenter.SetPanelBackGround(lineAsset.BackgroundImageUrl);
                // All loads run at once and the returned task completes when every one of them has
                // finished.
                return Task.WhenAll(watermarkImageTask, watermarkIconTask, panelBackgroundTask);
            }
            return Task.WhenAll(watermarkImageTask, watermarkIconTask);
        }

        private void OnSlotStateUpdated(Model.Panel.StoriesMissionSlotState slotState) {
            _panelCharacterPresenter.SetFreeSpinsMode(slotState.IsFreeSpins);
        }

        private async void OnPanelUiConfigUpdated(Model.Panel.StoriesMissionPanelUiConfig panelUiConfig) {
           // The flame counter is updated here only for an active, non-postponed mission with
           // non-zero progress; otherwise the pending flag stays set for ShowPanel to animate
           // later.
           if(_viewModel.IsFlameNeedsToUpdate && panelUiConfig.IsActive && panelUiConfig.InitialProgress != 0 && !_viewModel.IsMissionPostponed) {
                _panelPresenter.SetFlameAmount(_viewModel.StoriesMissionPanelUiConfig.FlamesAmount);
                _viewModel.OnFlameUpdated();
            }
            // Character assets are refreshed on every config update, whether or not the flames
            // changed.
            await _panelCharacterPresenter.UpdateAssets(panelUiConfig.Assets.ProgressAssets);
        }
    }
}
