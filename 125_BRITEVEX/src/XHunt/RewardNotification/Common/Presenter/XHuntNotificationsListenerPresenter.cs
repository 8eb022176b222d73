/*
 * The root presenter that turns queued step and milestone rewards into UI, one at a time.
 * Processing starts once from OnInitialize, and again when a reward is added to the pending list
 * or the machine becomes idle. Each run checks that a reward is waiting, the view context can
 * show, the presenter is not completed and, when the state is Open, the machine is idle. It then
 * dequeues rewards until none are left, and for each one opens a milestone popup child, opens a
 * step notification child, or shows nothing. The _isProcessing flag keeps the loop to one run at a
 * time, and OnDispose removes both triggers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using JetBrains.Annotations;
using Monosyne.Ext;
using SF.Common;
using SF.Common.GameState;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.RewardNotification.Common.Interactor;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Presenter;
using BRITEVEX.XHunt.RewardNotification.StepNotification.Presenter;

namespace BRITEVEX.XHunt.RewardNotification.Common.Presenter
{
    public class XHuntNotificationsListenerPresenter : PresenterBase<bool>
    {
        /// <summary>
        /// Delay before the milestone popup, in milliseconds, used only in the Open state.
        /// </summary>
        private const int MilestoneShowPopupDelayMs = 3000;

        private readonly IXHuntRewardNotificationListener _notificationListener;
        private readonly IObservableViewContext _viewContext;
        private readonly IXHuntMachineActivityListener _machineActivityListener;
        private readonly IDelayWrapper _delayWrapper;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// True while a run of the loop is in progress. Other triggers return early instead of
        /// starting a second loop.
        /// </summary>
        private bool _isProcessing;

        public XHuntNotificationsListenerPresenter(
            [NotNull] IXHuntRewardNotificationListener notificationListener,
            [NotNull] IObservableViewContext viewContext,
            [NotNull] IXHuntMachineActivityListener machineActivityListener,
            [NotNull] IDelayWrapper delayWrapper)
        {
            _delayWrapper = delayWrapper;
            _notificationListener = notificationListener;
            _viewContext = viewContext;
            _machineActivityListener = machineActivityListener;
        }

        protected override Task OnInitialize()
        {
            // Called before subscribing, so rewards that were already pending when the presenter
            // starts are still handled.
            ProcessRewardsInternal();
            // Any add to the pending rewards list starts processing through the state checks in
            // OnPendingRewardsUpdated.
            _subscriptions.Add(_notificationListener.PendingRewards.SubscribeAdd(item => OnPendingRewardsUpdated()));
            _machineActivityListener.BecomeIdle += ProcessRewardsInternal;
            return CompletedTask;
        }

        private bool CanProcess()
        {
            return _notificationListener.HasNewReward && _viewContext.CanViewContextShow;
        }

        /// <summary>
        /// Async void, so it can be called from the add subscription and BecomeIdle while an
        /// earlier run is still awaiting a child; such a call returns at once and the running loop
        /// picks up the new reward, since it checks HasNewReward each time.
        /// </summary>
        private async void ProcessRewardsInternal()
        {
            if (!CanProcess())
                return;

            if (Completed)
                return;

            // In the Open state, processing waits until the machine is idle; BecomeIdle starts it
            // again later. In other states this check does not block.
            if (_viewContext.ViewContextApplicationState == ApplicationState.Open && !_machineActivityListener.IsIdle)
                return;

            if (!_viewContext.CanViewContextShow)
                return;

            if (_isProcessing)
                return;

            _isProcessing = true;
            try
            {
            while (_notificationListener.HasNewReward)
            {
                // Dequeuing happens before the branch is chosen, so a reward that matches no
                // branch is removed without showing anything.
                var stepChangedModel = _notificationListener.DequeueRewards();
                if (stepChangedModel.HasReachedMilestone)
                {
                    if (_viewContext.ViewContextApplicationState == ApplicationState.Open)
                    {
                        await _delayWrapper.Delay(MilestoneShowPopupDelayMs);

                        // in case presenter was aborted while waiting we should not start new presenter
                        if (Completed)
                            return;
                    }

                    // A reached milestone always opens the milestone popup, in every state. The
                    // loop waits for its result before it moves to the next reward.
                    await AddChild<XHuntMilestoneRewardPresenter, XHuntStepChangedModel>(stepChangedModel).ObserveWithResult();
                }
                else if (_viewContext.ViewContextApplicationState == ApplicationState.Open
                         && _machineActivityListener.IsAdventureRoom
                         && stepChangedModel.IsFinalStep)
                {
                    await AddChild<XHuntNotificationRootPresenter, XHuntStepChangedModel>(stepChangedModel).Observe();
                }
                else if (_viewContext.ViewContextApplicationState == ApplicationState.Lobby
                         && stepChangedModel.IsFinalStep)
                {
                    await AddChild<XHuntNotificationRootPresenter, XHuntStepChangedModel>(stepChangedModel).Observe();
                }


                // if the presenter was aborted while waiting present should not be started
                if (Completed)
                    return;
            }
            }
            finally
            {
                // The flag is reset even after an early return on Completed, so a later trigger
                // can start a new loop.
                _isProcessing = false;
            }
        }

        /// <summary>
        /// Called on every pending-reward add. In Lobby it always tries processing; in other states
        /// it tries only while the machine listener reports idle.
        /// </summary>
        private void OnPendingRewardsUpdated()
        {
            if (_viewContext.ViewContextApplicationState == ApplicationState.Lobby)
            {
                ProcessRewardsInternal();
                return;
            }

            if (_machineActivityListener.IsIdle)
            {
                ProcessRewardsInternal();
            }
        }

        /// <summary>
        /// Removes the idle handler and disposes the pending-list subscription, so no new run
        /// starts after disposal.
        /// </summary>
        protected override void OnDispose()
        {
            _machineActivityListener.BecomeIdle -= ProcessRewardsInternal;
            _subscriptions.DisposeAll();
        }
    }
}
