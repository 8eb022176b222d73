/*
 * Waits for the player to tap one of the item_N widgets under the game node and reports which one
 * as a task. WaitForUserInput enables and arms every item and attaches one shared handler delegate
 * to each. The first touch-up event disables them all and completes the task with the tapped
 * item's index, and cancelling the token does the same with index -1. The returned task is a
 * continuation that disposes the cancellation registration once either path has finished.
 */
namespace BRITEVEX.ChooseFsModeBonus.BonusGameContainer
{
    #region

    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using static System.Array;

    #endregion

    public class ChooseFsModeBonusInputProcessor : IInputProcessor<ChooseFsModeBonusStartModel, ChooseFsModeBonusClickModel>
    {
        #region

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, ChooseFsModeBonusStartModel startModel, 
            ChooseFsModeBonusClickModel clickModel, CancellationToken token)
        {
            // Materialized once so that subscribe, unsubscribe and IndexOf all work on the same
            // widgets; numbering starts at item_0.
            var items = resourceProvider
                .GetObjectById<ControlNode>("game")
                .GetAllChildByPattern<WidgetNode>("item_{0}", 0)
                .ToArray();

            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            // Declared before it is assigned so that the cancellation callback and the handler
            // itself can refer to it when detaching.
            Action<WidgetNode, AbstractTouchEvent> subscribeAction = null;

            IDisposable cancellationTokenRegistration = token.Register(() =>
            {
                UnsubscribeItems(items, subscribeAction);
                // Uses TrySetResult rather than SetResult, so a cancellation that arrives after a
                // tap has already completed the task does not throw.
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.OnClick));
            });

            Task<UserActionResult> task = taskCompletionSource.Task.ContinueWith(unsubscribe =>
            {
                cancellationTokenRegistration.Dispose();

                return unsubscribe.Result;
            });

            subscribeAction = (selectedItem, touchEvent) => 
            {
                if (touchEvent is UpEvent)
                {
                    // The position in items becomes the choice; for example, a tap on item_2 gives
                    // index 2. Touch events other than UpEvent are ignored.
                    var userActionResult = new UserActionResult(IndexOf(items, selectedItem), UserActionType.OnClick);

                    // Detaching before the task is completed means later taps cannot reach
                    // SetResult a second time.
                    UnsubscribeItems(items, subscribeAction);
                    taskCompletionSource.SetResult(userActionResult);
                }
            };

            SubscribeItems(items, subscribeAction);

            return task;
        }

        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                items[i].TouchEvent += subscribeAction;
                items[i].Disabled = false;
                // Each item is enabled and sent the "up" state-machine event every time input is
                // awaited.
                items[i].PostStateMachineEvent("up");
            }
        }

        private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                items[i].TouchEvent -= subscribeAction;
                items[i].Disabled = true;
            }
        }
        #endregion
    }
}
