/*
 * Waits for one press of the start button and turns it into a UserActionResult. The method
 * subscribes a click handler, enables the button and returns a task that completes with id 0 on a
 * click or id -1 when the token is cancelled. Both paths unsubscribe the handler and disable the
 * button, and a continuation disposes the cancellation registration once the task completes.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Models
{
    public class FreeSpinsWheelBonusInputProcessor : IInputProcessor<FreeSpinsWheelBonusStartModel, FreeSpinsWheelBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, FreeSpinsWheelBonusStartModel bonusStartModel, FreeSpinsWheelBonusClickModel bonusClickModel, CancellationToken token)
        {
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            var button = resourceProvider.GetObjectById<ButtonNode>(FreeSpinsWheelBonusConstants.StartBtnId);

            System.Action subscribeAction = null;
            // The handler removes itself before anything else, so a second click cannot reach
            // SetResult on an already completed source.
            subscribeAction = () =>
            {
                button.Clicked -= subscribeAction;

                button.Disabled = true;
                button.ToState(FreeSpinsWheelBonusConstants.DisState);

                taskCompletionSource.SetResult(new UserActionResult(0, UserActionType.Button));
            };

            button.Clicked += subscribeAction;

            // The button is enabled only after the handler is attached, so no click can be missed.
            button.Disabled = false;
            button.ToState(FreeSpinsWheelBonusConstants.UpState);

            // Cancellation completes the task with id -1, unless a click already completed it.
            var registration = token.Register(() =>
            {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                button.ToState(FreeSpinsWheelBonusConstants.DisState);
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Button));
            });

            // The caller receives this continuation, not the raw source task; it completes only
            // after the registration is disposed, on either the click path or the cancellation
            // path.
            return taskCompletionSource.Task.ContinueWith(task =>
            {
                registration.Dispose();
                return task.Result;
            });
        }
    }
}
