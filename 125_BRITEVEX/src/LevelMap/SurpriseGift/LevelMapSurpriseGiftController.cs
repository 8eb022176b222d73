/*
 * Runs the surprise gift popup for one level-map milestone and completes with Success or Failed.
 * Start builds the popup view and its presenter under a view-context lock and a blocking overlay,
 * then awaits the popup being shown until that call returns. A collect click from the presenter
 * runs the gift collection command and hands the returned rewards back to the presenter. Once the
 * presenter reports them displayed, coin and gem animations run and the presenter's auto-close
 * timer starts. Failures show an error popup and complete as Failed.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.Controllers.Infra.Cancellable;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.Commands;
using BRITEVEX.LevelMap.SurpriseGift.Contract;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.SurpriseGift
{
    public class LevelMapSurpriseGiftController : ControllerCancellableWithResultBase<LevelMapMilestonePopupResult>
    {
        private readonly LevelMapLevelMilestoneModel _milestoneModel;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ILevelMapSurpriseGiftScenesFactory _scenesFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICommandFactory _commandFactory;

        private ILevelMapSurpriseGiftView _popupView;
        private ILevelMapSurpriseGiftPresenter _popupPresenter;
        /// <summary>
        /// Set by CollectFlow from the command result and read by ShowExternalAnimations, so
        /// rewards must be collected before RewardsDisplayed is handled.
        /// </summary>
        private LevelMapRewardModel[] _collectedRewards;

        public LevelMapSurpriseGiftController(LevelMapLevelMilestoneModel milestoneModel,
            IOverlayFactory overlayFactory,
            ILevelMapSurpriseGiftScenesFactory scenesFactory,
            IPresenterFactory presenterFactory,
            ICommandFactory commandFactory)
        {
            _milestoneModel = milestoneModel;
            _overlayFactory = overlayFactory;
            _scenesFactory = scenesFactory;
            _presenterFactory = presenterFactory;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override async Task OnCancellableStart()
        {
            // The lock and overlay are disposed right after creation, before ViewContext.Show is
            // awaited, so neither stays active while the popup is open.
            using (await ViewContext.Lock(StopToken))
            using (_overlayFactory.Show(ViewContext))
            {
                _popupView = await _scenesFactory.CreateSurpriseGiftPopup(StopToken);
                CreatePresenters();
            }

            await ViewContext.Show(_popupView, StopToken);

            // OnException may already have completed the result as Failed; this check keeps that
            // outcome instead of completing a second time.
            if (!Result.IsCompleted)
                Complete(LevelMapMilestonePopupResult.Success);
        }

        private void CreatePresenters()
        {
            _popupPresenter = _presenterFactory.CreateWithParameters<LevelMapSurpriseGiftPresenter, ILevelMapSurpriseGiftView>(_popupView);
            _popupPresenter.CollectClicked += OnCollectClicked;
            _popupPresenter.RewardsDisplayed += OnRewardsDisplayed;
        }

        private void OnCollectClicked()
        {
            // Unsubscribing first turns later clicks into no-ops, so the collection command runs
            // at most once per popup.
            _popupPresenter.CollectClicked -= OnCollectClicked;
            CancelableCall(CollectFlow);
        }

        private void OnRewardsDisplayed()
        {
            CancelableCall(ShowExternalAnimations);
        }

        private async Task CollectFlow()
        {
            using (_overlayFactory.Show(ViewContext))
            {
                // The overlay stays up from the start of the command until the returned rewards
                // have been handed to the presenter.
                var commandSuccessResult = await _commandFactory.Get<LevelMapGiftCollectionCommand>()
                    .Execute(this, _milestoneModel.RewardId, "surprise_gift");

                _collectedRewards = commandSuccessResult.Rewards;

                _popupPresenter.ShowCollectedRewards(_collectedRewards);
            }
        }

        private async Task ShowExternalAnimations()
        {
            var animations = new System.Collections.Generic.List<Task>();

            // Only coin and gem SKUs get an animation, and other reward types are skipped. All
            // animations start together and are awaited as a group, so auto-close starts only
            // after every one finishes.
            foreach (var reward in _collectedRewards)
            {
                if (reward.SkuDataModel is LevelMapCoinsSkuDataModel coinsSkuDataModel)
                {
                    var collectCurrencyCommand = _commandFactory.Get<LevelMapCollectCurrencyAnimationsCommand>();
                    animations.Add(collectCurrencyCommand.ExecuteCoins(_popupPresenter.AnimationsParameters, coinsSkuDataModel.Amount));
                }
                else if (reward.SkuDataModel is LevelMapGemsSkuDataModel gemsSkuDataModel)
                {
                    var collectCurrencyCommand = _commandFactory.Get<LevelMapCollectCurrencyAnimationsCommand>();
                    animations.Add(collectCurrencyCommand.ExecuteGems(_popupPresenter.AnimationsParameters, gemsSkuDataModel.Amount, StopToken));
                }
            }

            await Task.WhenAll(animations);

            _popupPresenter.StartAutoClose();
        }

        protected override void OnStop()
        {
        }

        protected override async Task OnException(Exception ex)
        {
            // The error popup is awaited before completing as Failed, so the result resolves only
            // after that popup's task finishes.
            base.OnException(ex);
            await ShowErrorPopup(ex);
            Complete(LevelMapMilestonePopupResult.Failed);
        }

        private Task ShowErrorPopup(Exception ex)
        {
            return _commandFactory.Get<LevelMapShowErrorPopupCommand>().Execute(ex, ViewContext, StopToken);
        }

        protected override void OnDispose()
        {
            RemovePresenterListeners();
            _popupView.DisposeIfNotNull();
        }

        private void RemovePresenterListeners()
        {
            // The presenter is null if start failed or was cancelled before CreatePresenters ran,
            // so disposal must check for that.
            if (_popupPresenter != null)
            {
                _popupPresenter.CollectClicked -= OnCollectClicked;
                _popupPresenter.RewardsDisplayed -= OnRewardsDisplayed;
            }
        }
    }
}
