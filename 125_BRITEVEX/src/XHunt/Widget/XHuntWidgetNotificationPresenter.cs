/*
 * Drives the hunt widget's notifications. On start it sets the icon, plays each queued step or
 * milestone notification in turn, shows progress, then follows the collectable reward count.
 * ProcessRewardsInternal drains the interactor's queue, refreshes uncollected rewards, and updates
 * the reward state and counter. It drops the pending-changes subscription when it starts and
 * recreates it when it finishes. A positive reward count attaches a child tooltip presenter, and a
 * count of zero removes it. Exceptions complete the presenter, and each await is followed by a
 * Completed check so the sequence stops part-way once completed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Time;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Widget.Interactor;
using BRITEVEX.XHunt.Widget.View;
using SF.Common;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.XHunt.Widget
{
    public class XHuntWidgetNotificationPresenter : PresenterBase
    {
        private readonly IXHuntWidgetNotificationView _view;
        private readonly IXHuntWidgetNotificationInteractor _interactor;
        private readonly IDelayWrapper _delayWrapper;

        /// <summary>
        /// Null until the first batch finishes; DisposeIfNotNull is used because of that.
        /// </summary>
        private IDisposable _pendingStateChangesSub;
        /// <summary>
        /// Non-null only while at least one reward can be collected.
        /// </summary>
        private XHuntWidgetCollectTooltipPresenter _collectTooltipPresenter;

        public XHuntWidgetNotificationPresenter(IXHuntWidgetNotificationView view, IXHuntWidgetNotificationInteractor interactor, IDelayWrapper delayWrapper)
        {
            _view = view;
            _interactor = interactor;
            _delayWrapper = delayWrapper;
        }

        protected override Task OnInitialize()
        {
            // The flow is started without awaiting, so initialization reports done while
            // notifications are still playing.
            Observable.FromAsync(InitializeFlow).Catch(OnException, DisposeToken);
            return CompletedTask;
        }

        protected override void OnDispose()
        {
            _interactor.CollectRewardCount.ValueChanged -= OnCollectRewardCountChanged;
            _pendingStateChangesSub.DisposeIfNotNull();
        }

        private void OnPendingRewardsUpdated(XHuntStepChangedModel huntUpdateArgs)
        {
            Observable.FromAsync(ProcessRewardsInternal).Catch(OnException, DisposeToken);
        }

        /// <summary>
        /// Errors end the presenter instead of propagating; a Unit is returned to satisfy Catch.
        /// </summary>
        private Task<Unit> OnException(Exception ex)
        {
            Complete();
            return System.Threading.Tasks.Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> InitializeFlow()
        {
            _view.SetNotificationHuntIcon(_interactor.HuntIcon);
            await ProcessRewardsInternal();
            if (Completed)
                return Unit.Nothing;
            // Progress is taken from the interactor's last state after the queue is drained.
            UpdateProgress(_interactor.LastStateChangedArgs);
            // Applied once with the current value before subscribing, so the view matches the
            // count without waiting for a change.
            OnCollectRewardCountChanged(_interactor.CollectRewardCount.Value);
            _interactor.CollectRewardCount.ValueChanged += OnCollectRewardCountChanged;
            return Unit.Nothing;
        }

        private async Task<Unit> ProcessRewardsInternal()
        {
            _pendingStateChangesSub.DisposeIfNotNull();
            while (_interactor.HasStateChanges && !Completed)
            {
                var updateArgs = _interactor.DequeueRewards();
                var isCollectRewardAvailable = _interactor.CollectRewardCount.Value > 0;
                // The milestone notification plays only when the reached milestone is the closest
                // one with a reward; every other update plays a step notification.
                if (updateArgs.HasReachedMilestone && updateArgs.ReachedMilestone == updateArgs.ClosestMilestoneWithReward)
                {
                    await _view.PlayMilestoneNotification(isCollectRewardAvailable);
                    if (Completed)
                        return Unit.Nothing;
                }
                else
                {
                    // For example, StepsRequired 10 and Steps 7 show "3"; with no rewarding
                    // milestone it shows "0".
                    var stepsLeft = updateArgs.ClosestMilestoneWithReward != null
                        ? updateArgs.ClosestMilestoneWithReward.Config.StepsRequired - updateArgs.Steps
                        : 0;
                    var stepsLeftStr = stepsLeft.ToString();

                    await _view.PlayStepNotification(stepsLeftStr, isCollectRewardAvailable);
                    if (Completed)
                        return Unit.Nothing;

                    // The pause follows step notifications only. It uses CancellationToken.None,
                    // so disposal does not cut it short; the Completed check after it stops the
                    // loop instead.
                    const int delayMs = 1300;
                    await _delayWrapper.Delay(delayMs, CancellationToken.None);
                    if (Completed)
                        return Unit.Nothing;
                }
                // Progress updates after each notification, so it advances in step with the queue.
                UpdateProgress(updateArgs);
            }
            await _interactor.UpdateUncollectedRewards();
            if (Completed)
                return Unit.Nothing;
            UpdateWidgetRewardState();
            UpdateRewardCounter();
            // Resubscribes only after the queue is drained and the view refreshed.
            _pendingStateChangesSub = _interactor.PendingStateChangedArgsRewards.SubscribeAdd(OnPendingRewardsUpdated);
            return Unit.Nothing;
        }

        private void UpdateWidgetRewardState()
        {
            var isRewardAvailable = _interactor.CollectRewardCount.Value > 0;
            _view.SetWidgetRewardStateActive(isRewardAvailable);
        }

        private void UpdateRewardCounter()
        {
            var collectCount = _interactor.CollectRewardCount.Value;
            var isCounterActive = collectCount > 0;
            _view.SetRewardCounterActive(isCounterActive);
            if (isCounterActive)
            {
                var collectCountStr = collectCount.ToString();
                _view.SetRewardCounter(collectCountStr);
            }
        }

        private void OnCollectRewardCountChanged(int collectCount)
        {
            var isRewardAvailable = collectCount > 0;
            _view.SetRewardIndicationActive(isRewardAvailable);
            // The child is created once when rewards appear and removed when the count drops to
            // zero; repeated positive counts reuse it.
            if (isRewardAvailable && _collectTooltipPresenter == null)
                _collectTooltipPresenter = AddChild<XHuntWidgetCollectTooltipPresenter, IXHuntWidgetNotificationView>(_view);
            else if (!isRewardAvailable && _collectTooltipPresenter != null)
            {
                TryRemoveChild(_collectTooltipPresenter);
                _collectTooltipPresenter = null;
            }
            // The counter is refreshed on every change, including down to zero, which hides it.
            UpdateRewardCounter();
        }

        private void UpdateProgress(XHuntStepChangedModel newState)
        {
            // For example, Steps 7 and TotalSteps 10 show "7/10".
            var progressStr = $"{newState.Steps}/{newState.TotalSteps}";
            _view.SetWidgetProgress(progressStr);
        }
    }
}
