/*
 * Shows the reward-collection popup for one bonus and completes with true only when the gift
 * collection command succeeded. OnCancellableStart creates the view and presenter, subscribes to
 * CollectClicked and tries to open the popup. If opening fails, it completes with false. Otherwise
 * it awaits ViewContext.Show. While the popup is showing, a collect click runs
 * MyDailyTreatGiftCollectionCommand, stores its result in _isSuccessfulCollect and closes the
 * popup. After Show returns, the result is logged and passed to Complete. The click handler
 * unsubscribes itself, and OnStop also unsubscribes, so at most one collection starts per popup.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra.Cancellable;
using static SF.Common.TaskExtensions;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MyDailyTreat.Analytics;
using BRITEVEX.MyDailyTreat.Command;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.MyDailyTreat.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.MyDailyTreat.Controller
{
    public class MyDailyTreatCollectRewardPopupController : ControllerCancellableWithResultBase<bool>
    {
        private readonly MyDailyTreatBonusModel _bonusModel;
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IMyDailyTreatAnalytics _analytics;
        private MyDailyTreatCollectRewardPopupPresenter _popup;
        private MyDailyTreatCollectRewardPopup _popupView;
        /// <summary>
        /// Stays false unless the collection command returns true, so leaving the popup without
        /// collecting completes with false.
        /// </summary>
        private bool _isSuccessfulCollect;

        public MyDailyTreatCollectRewardPopupController(MyDailyTreatBonusModel bonusModel, IUIFactory uiFactory, IPresenterFactory presenterFactory, ICommandFactory commandFactory, IMyDailyTreatAnalytics analytics)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _commandFactory = commandFactory;
            _analytics = analytics;
            _bonusModel = bonusModel;
            _isSuccessfulCollect = false;
        }

        protected override void OnInitialize()
        {
        }

        protected override async Task OnCancellableStart()
        {
            // CreatePopup sets _popupView as a side effect, which is what OnDispose later
            // releases.
            _popup = await CreatePopup(_bonusModel);
            _popup.CollectClicked += OnCollectClicked;
            // On this path the handler stays subscribed until OnStop removes it.
            if (!_popup.TryOpen())
            {
                _analytics.LogCollectRewardImpressionFailedEvent();
                Complete(false);
                return;
            }
            _analytics.LogCollectRewardImpressionSuccessEvent();
            await ViewContext.Show(_popup.View, StopToken,
                SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
            // A stop during showing throws here, so no collect result is logged and Complete is
            // not called on this path.
            StopToken.ThrowIfCancellationRequested();
            LogCollectActionResult();
            // _isSuccessfulCollect was written by OnCollectClicked if a click happened while the
            // popup was shown.
            Complete(_isSuccessfulCollect);
        }

        private void LogCollectActionResult()
        {
            if (_isSuccessfulCollect)
            {
                _analytics.LogCollectRewardOperationSuccessEvent();
                return;
            }
            _analytics.LogCollectRewardOperationFailedEvent();
        }

        protected override void OnStop()
        {
            // _popup is still null when the controller stops before CreatePopup has returned.
            if (_popup != null)
            {
                _popup.CollectClicked -= OnCollectClicked;
            }
        }

        protected override void OnDispose()
        {
            // The view field is set only after the asynchronous creation finishes, so it can be
            // null here.
            _popupView.DisposeIfNotNull();
        }

        private async Task<MyDailyTreatCollectRewardPopupPresenter> CreatePopup(MyDailyTreatBonusModel bonusModel)
        {
            // Creation is bound to StopToken both as an argument and through ThrowIfCancelled. The
            // view is stored before the presenter is built.
            _popupView = await _uiFactory.CreateAndInitializeAsync<MyDailyTreatCollectRewardPopup>(StopToken).ThrowIfCancelled(StopToken);
            return _presenterFactory.CreateWithParam<MyDailyTreatCollectRewardPopupPresenter, IMyDailyTreatCollectRewardView, MyDailyTreatBonusModel>(_popupView, bonusModel);
        }

        private async void OnCollectClicked(IMyDailyTreatCollectRewardPlaceholders placeholders)
        {
            // Unsubscribing first means repeated clicks during the awaited command cannot start a
            // second collection.
            _popup.CollectClicked -= OnCollectClicked;
            _analytics.LogCollectRewardUserActionEvent();
            // The command gets the bonus id, the placeholders from the view, this controller and
            // StopToken. It runs through CancelableCall, and the flag that OnCancellableStart
            // reads after Show returns is set from its result.
            _isSuccessfulCollect = await CancelableCall(() => _commandFactory.Get<MyDailyTreatGiftCollectionCommand>().Execute(_bonusModel.BonusId, placeholders, this, StopToken));
            // The controller can stop while the command runs, and in that case the popup is not
            // touched.
            if (IsControllerAlive)
            {
                _popup.Close();
            }
        }
    }
}
