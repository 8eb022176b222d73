/*
 * Waits for the player to press the start button of the wheel bonus. WaitForUserInput subscribes
 * to the "btn_start" node and returns a task that completes with index 0 when the button is
 * released. It registers on the token so that cancelling detaches the handler and completes the
 * source with index -1. A continuation disposes that registration once the source completes. The
 * helpers below attach or detach a touch handler on several widgets and enable or disable them to
 * match.
 */
namespace BRITEVEX.Episodes2Wheel.BonusGameContainer.Builders
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Events;
    using Monosyne.Scene.V3.Widgets;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.Episodes2Wheel.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;

    public class Episodes2WheelBonusInputProcessor : IInputProcessor<Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, Episodes2WheelBonusStartModel startModel, Episodes2WheelBonusClickModel clickModel, CancellationToken token)
        {
            TaskCompletionSource<UserActionResult> taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            WidgetNode startButton = resourceProvider.GetObjectById<WidgetNode>("btn_start");
            // The handler is a local function, so the same delegate can be removed both here and
            // in the cancellation callback.
            startButton.TouchEvent += UpEventSubscription;

            // Cancelling the token completes the wait with index -1, which separates it from a
            // real tap (index 0), and detaches the touch handler.
            IDisposable cancellationTokenRegistration = token.Register(() =>
            {
                startButton.TouchEvent -= UpEventSubscription;
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.INVALID));
            });

            // Disposing the registration in the continuation stops the cancellation callback from
            // running after a tap has already completed the wait.
            Task<UserActionResult> result = taskCompletionSource.Task.ContinueWith(task => { cancellationTokenRegistration.Dispose(); return task.Result; }, token);

            return result;

            void UpEventSubscription(WidgetNode selectedItem, AbstractTouchEvent touchEvent)
            {
                // Only a release completes the wait; presses and other touch events are ignored.
                if (touchEvent is UpEvent)
                {
                    // Unsubscribing before completing the source means a second release cannot
                    // reach the completion source.
                    startButton.TouchEvent -= UpEventSubscription;

                    UserActionResult userActionResult = new UserActionResult(0, UserActionType.INVALID);
                    taskCompletionSource.TrySetResult(userActionResult);
                }
            }
        }

        private static void SubscribeItems(WidgetNode[] buttons, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            foreach (WidgetNode button in buttons)
            {
                button.TouchEvent += subscribeAction;
                // Buttons are enabled only once their handler is attached.
                button.Disabled = false;
            }
        }
        
        private static void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            foreach (WidgetNode item in items)
            {
                item.TouchEvent -= subscribeAction;
                // Items are disabled as their handler is removed, so they stop taking input
                // together.
                item.Disabled = true;
            }
        }
    }
}
