/*
 * Runs the milestone reward popup as a cancellable controller whose result is a
 * LevelMapMilestonePopupResult. On start it holds a view-context lock and an overlay while the
 * scene factory loads the view and the presenter factory wraps it, then releases both and shows
 * the view. The collect and close buttons both unhook the presenter events, log their own
 * analytics event and run the gift collection command, then complete with Success. Any exception
 * reaching OnException is logged, an error popup command runs, and the result becomes Failed;
 * OnDispose unhooks the events and disposes the view.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.Controllers.Infra.Cancellable;
using SF.Common.Navigation.ViewStack;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Analytics;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Commands;
using BRITEVEX.LevelMap.NewFeature.Contract;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.NewFeature
{
    public class LevelMapNewFeatureController : ControllerCancellableWithResultBase<LevelMapMilestonePopupResult>
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ILevelMapNewFeatureSceneFactory _sceneFactory;
        private readonly ILevelMapAnalytics _analytics;

        /// <summary>
        /// The milestone whose level, reward id and reward type feed the analytics calls and the
        /// gift collection command.
        /// </summary>
        private readonly LevelMapLevelMilestoneWithRewardModel _milestoneModel;
        /// <summary>
        /// Assigned in CreatePresenter and null until then, which is why OnDispose and
        /// RemovePresenterListeners check it.
        /// </summary>
        private LevelMapNewFeaturePresenter _popupPresenter;

        public LevelMapNewFeatureController(LevelMapLevelMilestoneWithRewardModel milestoneModel,
            IOverlayFactory overlayFactory, ICommandFactory commandFactory, IPresenterFactory presenterFactory,
            ILevelMapNewFeatureSceneFactory sceneFactory, ILevelMapAnalytics analytics)
        {
            _milestoneModel = milestoneModel;
            _overlayFactory = overlayFactory;
            _commandFactory = commandFactory;
            _presenterFactory = presenterFactory;
            _sceneFactory = sceneFactory;
            _analytics = analytics;
        }

        protected override void OnInitialize()
        {
        }

        protected override async Task OnCancellableStart()
        {
            // The lock and the overlay cover only the loading step; both usings are disposed once
            // the presenter exists, before the view is shown.
            using (await ViewContext.Lock(StopToken))
            using (_overlayFactory.Show(ViewContext))
            {
                await CreatePresenter(_milestoneModel);
            }

            // Show may return after a button handler has already completed the result, so Success
            // is set below only if nothing completed it earlier.
            await ViewContext.Show(_popupPresenter.View, StopToken);

            if (!Result.IsCompleted)
            {
                Complete(LevelMapMilestonePopupResult.Success);
            }
        }

        private async Task CreatePresenter(LevelMapLevelMilestoneWithRewardModel milestoneWithReward)
        {
            var view = await _sceneFactory.CreatePopup(StopToken);

            _popupPresenter =
                _presenterFactory.CreateWithParameters<LevelMapNewFeaturePresenter, ILevelMapNewFeatureView>(view,
                    milestoneWithReward);

            // RemovePresenterListeners must unhook exactly these three handlers.
            _popupPresenter.CollectClicked += OnCollectClicked;
            _popupPresenter.CloseClicked += OnCloseClicked;
            _popupPresenter.PopupDisplayed += OnPopupDisplayed;
        }

        private void OnCollectClicked()
        {
            // Unhooking first means a second click on either button cannot start another
            // collection.
            RemovePresenterListeners();
            _analytics.LogLevelMapMilestonePopupCtaUserAction();
            CancelableCall(CollectReward);
        }

        private void OnCloseClicked()
        {
            RemovePresenterListeners();
            _analytics.LogLevelMapMilestonePopupCloseUserAction();
            // Close takes the same path as collect, so the reward is collected either way; only
            // the analytics event differs.
            CancelableCall(CollectReward);
        }

        private void OnPopupDisplayed()
        {
            _analytics.LogLevelMapMilestonePopupImpressionSuccess(_milestoneModel.Level, _milestoneModel.RewardId);
        }

        private async Task CollectReward()
        {
            // The command gets this controller plus the reward id and type; Success is set only
            // after it finishes, and if it throws, this Complete is skipped.
            await _commandFactory.Get<LevelMapGiftCollectionCommand>()
                .Execute(this, _milestoneModel.RewardId, _milestoneModel.RewardType);

            Complete(LevelMapMilestonePopupResult.Success);
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Logs the failure with the exception message, awaits the error popup on the same view
        /// context, then completes with Failed.
        /// </summary>
        protected override async Task OnException(Exception ex)
        {
            base.OnException(ex);
            await NotifyAboutError(ex);
            Complete(LevelMapMilestonePopupResult.Failed);
        }

        private Task NotifyAboutError(Exception ex)
        {
            // The impression-failed event is logged for every exception handled here, including
            // ones raised after the popup was shown.
            _analytics.LogLevelMapMilestonePopupImpressionFailed(_milestoneModel.Level, _milestoneModel.RewardId,
                ex.Message);
            return _commandFactory.Get<LevelMapShowErrorPopupCommand>().Execute(ex, ViewContext, StopToken);
        }

        protected override void OnDispose()
        {
            // Null when the controller ends before CreatePresenter assigned it, in which case
            // nothing is unhooked or disposed.
            if (_popupPresenter != null)
            {
                RemovePresenterListeners();
                _popupPresenter.View.DisposeIfNotNull();
            }
        }

        private void RemovePresenterListeners()
        {
            if (_popupPresenter != null)
            {
                _popupPresenter.CollectClicked -= OnCollectClicked;
                _popupPresenter.CloseClicked -= OnCloseClicked;
                _popupPresenter.PopupDisplayed -= OnPopupDisplayed;
            }
        }
    }
}
