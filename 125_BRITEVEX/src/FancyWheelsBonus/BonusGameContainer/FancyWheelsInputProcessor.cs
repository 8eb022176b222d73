/*
 * Turns touches on the bonus scene into a single UserActionResult for each call to
 * WaitForUserInput. Each call either answers at once when auto spins are on, or attaches one touch
 * handler to the choice items, spin buttons and the close, info and sound buttons. The first
 * result to arrive completes the call, whether it comes from a touch, the cancellation token or
 * the delayed auto choice. Handlers are then detached and the items disabled. The auto-spin flag,
 * the popup flag and the auto-choose timer source persist between calls and shape how later calls
 * behave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.FancyWheelsBonus.BonusGameContainer
{
    /// <summary>
    /// One instance is meant to serve successive calls, because the fields below carry state from
    /// one call to the next.
    /// </summary>
    public class FancyWheelsInputProcessor : IInputProcessor<FancyWheelsStartModel, FancyWheelsClickModel>
    {
        /// <summary>
        /// Once set, it never goes back to false here. Every later call then returns AutoSpin at
        /// once, and touch handlers ignore input.
        /// </summary>
        private bool _isAutoSpinsEnabled;
        /// <summary>
        /// Cancels the pending auto-choose delay when the user touches a button first.
        /// </summary>
        private CancellationTokenSource _stopToken;
        /// <summary>
        /// Set by the info button and cleared by the close button. While it is set, no auto-choose
        /// timer is started.
        /// </summary>
        private bool _isInGamePopupOpened;
        /// <summary>
        /// Completes with -1 when the token is cancelled. If cancellation races with an input,
        /// the first result to arrive is kept.
        /// </summary>
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, FancyWheelsStartModel startModel, FancyWheelsClickModel clickModel, CancellationToken token)
        {
            // The source collects whichever result comes first; the later sources use TrySetResult
            // and leave the existing result in place.
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            if (_isAutoSpinsEnabled)
            {
                taskCompletionSource.SetResult(new UserActionResult(FancyWheelsConstants.AutoSpin, UserActionType.SkipUser));
            }
            else
            {
                Subscribe(taskCompletionSource, resourceProvider, clickModel, startModel);

            }

            // If the token is already cancelled, Register runs the callback at once, before this
            // method returns.
            var cancellationTokenRegistration = token.Register(() => taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.SkipUser)));

            // The registration is released once any result is in, so the token no longer holds the
            // completion source.
            return taskCompletionSource.Task.ContinueWith(task =>
            {
                cancellationTokenRegistration.Dispose();
                return task.Result;
            });
        }

        private void Subscribe(TaskCompletionSource<UserActionResult> taskCompletionSource, IResourceProvider resourceProvider,
            FancyWheelsClickModel clickModel, FancyWheelsStartModel startModel)
        {
            // The three buttons are looked up under the root control by id each call, not taken
            // from ResourceIdMapping.
            var closeButton = resourceProvider.GetObjectById<ControlNode>(FancyWheelsConstants.RootControlId)
                .BfSearch<WidgetNode>("btn_close");

            var infoButton = resourceProvider.GetObjectById<ControlNode>(FancyWheelsConstants.RootControlId)
                .BfSearch<WidgetNode>("btn_moreInfo");

            var soundButton = resourceProvider.GetObjectById<ControlNode>(FancyWheelsConstants.RootControlId)
                .BfSearch<WidgetNode>("btn_sound");

            // The position of an item in this list becomes the returned result. Positions in the
            // spin button list are picked by round id, so both features depend on the order
            // GetAllChildByPattern yields.
            var chooseItems = resourceProvider.GetObjectById<AbstractNode>(FancyWheelsConstants.RootControlId)
                .GetAllChildByPattern<WidgetNode>("item_{0}").ToList();

            var spinButtons = resourceProvider.GetObjectById<AbstractNode>(FancyWheelsConstants.RootControlId)
                .GetAllChildByPattern<WidgetNode>("spinBtn_{0}").ToList();

            // The same local function serves as the handler on every button. Delegates built from
            // it compare equal by method and target, which lets the -= lines remove it.
            void SubscribeAction(WidgetNode selectedButton, Monosyne.Events.AbstractTouchEvent touchEvent)
            {
                if (_isAutoSpinsEnabled)
                {
                    return;
                }

                // Only the release of a touch counts. Other touch events leave the handlers
                // attached.
                if (touchEvent is Monosyne.Events.UpEvent)
                {
                    UnsubscribeItems(chooseItems, spinButtons, SubscribeAction);
                    closeButton.TouchEvent -= SubscribeAction;
                    infoButton.TouchEvent -= SubscribeAction;
                    soundButton.TouchEvent -= SubscribeAction;
                    // Stops the auto-choose timer so it cannot complete the call after the user
                    // has already acted.
                    _stopToken?.Cancel();
                    var result = GetUserActionResult(selectedButton, chooseItems, spinButtons);

                    taskCompletionSource.TrySetResult(result);
                }
            }

            SubscribeItems(chooseItems, spinButtons, SubscribeAction, clickModel, startModel, taskCompletionSource);

            closeButton.TouchEvent += SubscribeAction;
            infoButton.TouchEvent += SubscribeAction;
            soundButton.TouchEvent += SubscribeAction;

            // Runs on any completion, including cancellation or auto choice, so buttons never stay
            // live after the call has an answer.
            taskCompletionSource.Task.ContinueWith(_ =>
            {
                UnsubscribeItems(chooseItems, spinButtons, SubscribeAction);
                closeButton.TouchEvent -= SubscribeAction;
                infoButton.TouchEvent -= SubscribeAction;
                soundButton.TouchEvent -= SubscribeAction;
            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Choice items win over spin buttons, which win over the three named buttons. Any other
        /// node gives 0 with SkipUser.
        /// </summary>
        private UserActionResult GetUserActionResult(WidgetNode selectedButton, List<WidgetNode> chooseItems, List<WidgetNode> spinButtons)
        {
            if (chooseItems.Contains(selectedButton))
            {
                // For example, touching the third choice item returns 2.
                return new UserActionResult(chooseItems.IndexOf(selectedButton), UserActionType.SkipUser);
            }

            if (spinButtons.Contains(selectedButton))
            {
                // Pressing a spin button switches the processor to auto spins for all later calls.
                _isAutoSpinsEnabled = true;
                return new UserActionResult(FancyWheelsConstants.UserChooseForWheel, UserActionType.SkipUser);
            }

            switch (selectedButton.Id)
            {
                // The three utility buttons return codes 0, 1 and 2 with ShowAds. The caller tells
                // them apart from choice results by that type.
                case "btn_moreInfo":
                    _isInGamePopupOpened = true;
                    return new UserActionResult(0, UserActionType.ShowAds);
                case "btn_close":
                    _isInGamePopupOpened = false;
                    return new UserActionResult(1, UserActionType.ShowAds);
                case "btn_sound":
                    return new UserActionResult(2, UserActionType.ShowAds);
                // This gives the same value and type as choosing item 0.
                default:
                    return new UserActionResult(0, UserActionType.SkipUser);
            }
        }

        /// <summary>
        /// Leaves every choice item and spin button disabled, whichever one was pressed.
        /// </summary>
        private static void UnsubscribeItems(List<WidgetNode> chooseItems, List<WidgetNode> spinButtons, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
        {
            foreach (var item in chooseItems)
            {
                item.TouchEvent -= subscribeAction;
                item.Disabled = true;
            }
            foreach (var spinBtn in spinButtons)
            {
                spinBtn.TouchEvent -= subscribeAction;
                spinBtn.Disabled = true;
            }
        }

        private void SubscribeItems(List<WidgetNode> chooseItems, List<WidgetNode> spinButtons, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction,
            FancyWheelsClickModel fancyWheelsClickModel, FancyWheelsStartModel fancyWheelsStartModel, TaskCompletionSource<UserActionResult> taskCompletionSource)
        {
            // True when the start model reports the Finish state; that state selects the spin
            // button from the start model's round id below.
            var isFirstRound = fancyWheelsStartModel.State == MiniGameStartState.Finish;

            // Choice phase: with no click model and no Finish state, all choice items are enabled,
            // and there is no auto-choose timer.
            if (fancyWheelsClickModel == null && !isFirstRound)
            {
                SubscribeChooseItems(chooseItems, subscribeAction);
            }
            else
            {
                if (fancyWheelsClickModel?.WheelItemDto != null)
                {
                    // The round id from the click model picks the button directly, so it must lie
                    // between 0 and the spin button count minus 1.
                    var spinButton = spinButtons[fancyWheelsClickModel.WheelItemDto.RoundId];
                    spinButton.TouchEvent += subscribeAction;
                    spinButton.Disabled = false;
                }
                else
                {
                    // In the Finish state, round ids count from 1; for example, RoundId 3 enables
                    // spinButtons[2]. A RoundId of 0 would index -1 and throw.
                    var spinButton = isFirstRound ? spinButtons[fancyWheelsStartModel.RoundId - 1] : spinButtons[0];
                    spinButton.TouchEvent += subscribeAction;
                    spinButton.Disabled = false;

                    // Only this branch arms the timer. A new source replaces the previous one each
                    // time.
                    if (!_isInGamePopupOpened)
                    {
                        _stopToken = new CancellationTokenSource();
                        ExecuteWithDelay(taskCompletionSource, _stopToken.Token);
                    }
                }
            }
        }

        private static void SubscribeChooseItems(List<WidgetNode> chooseItems, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
        {
            foreach (var item in chooseItems)
            {
                item.TouchEvent += subscribeAction;
                item.Disabled = false;
            }

        }

        /// <summary>
        /// Completes the pending call with AutoChoose if nothing else has answered within
        /// DelayForAutoSpin.
        /// </summary>
        public async Task ExecuteWithDelay(TaskCompletionSource<UserActionResult> taskSource,
            CancellationToken stopToken)
        {
            // Cancelling the token ends this task during the delay, so the code after it does not
            // run.
            await Task.Delay(FancyWheelsConstants.DelayForAutoSpin, stopToken);
            // The completion source may already hold a touch or cancellation result; in that case
            // the call is left as it is.
            if (stopToken.IsCancellationRequested || taskSource.Task.IsCompleted)
            {
                return;
            }

            // An automatic choice also turns on auto spins, so later calls answer with AutoSpin
            // without waiting.
            _isAutoSpinsEnabled = true;
            taskSource.SetResult(new UserActionResult(FancyWheelsConstants.AutoChoose, UserActionType.SkipUser));
        }
    }
}
