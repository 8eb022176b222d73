/*
 * Waits for the player to tap spin or grab and completes with UserActionResult 1 for spin, 0 for
 * grab, or -1 on cancellation. Both buttons get the same touch handler and are enabled while
 * waiting. The first up event detaches the handlers, disables the buttons and sends "dis" to the
 * button that was not chosen. The TaskCompletionSource takes only its first result, and a
 * continuation logs that result and disposes the cancellation registration.
 */
namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.Logging;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using XLog;

    public class SweetToothPrizeWheelBonusInputProcessor : IInputProcessor<SweetToothPrizeWheelBonusStartModel, SweetToothPrizeWheelBonusClickModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SweetToothPrizeWheelBonusInputProcessor));

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, SweetToothPrizeWheelBonusStartModel startModel,
            SweetToothPrizeWheelBonusClickModel clickModel, CancellationToken token)
        {
            var spinButton = resourceProvider.GetObjectById<ButtonNode>(SweetToothPrizeWheelConstants.SpinButton);
            var grabButton = resourceProvider.GetObjectById<ButtonNode>(SweetToothPrizeWheelConstants.GrabButton);
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            // The handler relies on this order: index 0 is spin and index 1 is grab.
            var items = new[]
            {
                    spinButton,
                    grabButton,
            };

            Log.Info(LogCategory.Machine, "Waiting for user input begins.");

            // Cancellation completes the wait with -1, detaches the handlers and disables the
            // buttons. Whichever of a tap and a cancel comes second leaves the result as it is.
            var cancellationTokenRegistration = token.Register(() =>
            {
                spinButton.TouchEvent -= SelectedChangedHandler;
                grabButton.TouchEvent -= SelectedChangedHandler;
                ChangeButtonsClickState(items, true);
                taskCompletionSource.TrySetResult(new UserActionResult(-1));
            });

            // The continuation is not passed the token, so after cancellation the returned task
            // still yields -1.
            var continuation = taskCompletionSource.Task.ContinueWith((task) =>
            {
                Log.Info(LogCategory.Machine, $"Task of waiting for user input has completed with result: {task.Result}");
                cancellationTokenRegistration.Dispose();
                return task.Result;
            }, CancellationToken.None);
            
            // Only an up event completes the wait, and other touch events leave the handlers
            // attached. A button id that matches neither constant counts as grab (0).
            void SelectedChangedHandler(WidgetNode selectedItem, Monosyne.Events.AbstractTouchEvent touchEvent)
            {
                if (touchEvent is Monosyne.Events.UpEvent)
                {
                    spinButton.TouchEvent -= SelectedChangedHandler;
                    grabButton.TouchEvent -= SelectedChangedHandler;
                    
                    ChangeButtonsClickState(items, true);

                    UserActionResult resultAction;
                    switch (selectedItem.Id)
                    {
                        case SweetToothPrizeWheelConstants.SpinButton:
                            resultAction = new UserActionResult(1);
                            // Choosing spin sends "dis" to the grab button, and choosing grab
                            // sends it to the spin button.
                            items[1].PostStateMachineEvent("dis");
                            break;
                        case SweetToothPrizeWheelConstants.GrabButton:
                            resultAction = new UserActionResult(0);
                            items[0].PostStateMachineEvent("dis");
                            break;
                        default:
                            resultAction = new UserActionResult(0);
                            break;
                    }

                    // TrySetResult does not throw if cancellation has already set -1. The first
                    // result wins.
                    taskCompletionSource.TrySetResult(resultAction);
                }
            }

            // Both handlers are attached before the buttons are enabled.
            spinButton.TouchEvent += SelectedChangedHandler;
            grabButton.TouchEvent += SelectedChangedHandler;
            
            ChangeButtonsClickState(items, false);

            return continuation;
        }
        
        /// <summary>
        /// Sets the Disabled flag on each given button. Passing false enables them.
        /// </summary>
        private void ChangeButtonsClickState(ButtonNode[] items, bool disabled)
        {
            foreach (var item in items)
            {
                item.Disabled = disabled;
            }
        }
    }
}
