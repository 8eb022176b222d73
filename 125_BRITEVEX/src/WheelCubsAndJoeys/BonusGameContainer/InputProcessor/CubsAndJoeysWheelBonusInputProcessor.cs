/*
 * Waits for the spin button press and resolves to a user action. The button is enabled, and its
 * click handler resolves the task with choice 0. Cancelling the token instead resolves it with -1.
 * Either path detaches the handler and disables the button again, and the continuation disposes
 * the token registration before passing the result on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model;

namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.InputProcessor
{
    public class CubsAndJoeysWheelBonusInputProcessor : IInputProcessor<CubsAndJoeysWheelBonusStartModel,
        CubsAndJoeysWheelBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            CubsAndJoeysWheelBonusStartModel bonusStartModel, CubsAndJoeysWheelBonusClickModel bonusClickModel,
            CancellationToken token)
        {
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            ButtonNode button = resourceProvider
                .GetObjectById<ButtonNode>(CubsAndJoeysWheelBonusConstants.SpinButtonId);

            // Declared before it is assigned so the lambda can unsubscribe itself by reference.
            Action subscribeAction = null;
            subscribeAction = () =>
            {
                // Removing the handler before setting the result keeps a second click from
                // completing the task again.
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                taskCompletionSource.SetResult(new UserActionResult(0, UserActionType.Spin));
            };

            button.Clicked += subscribeAction;
            button.Disabled = false;

            //If user left game
            CancellationTokenRegistration cancellationRegistration = token.Register(() =>
            {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                // TrySetResult, because a click may already have completed the task, in which case
                // cancellation only disables the button. If the token is already cancelled,
                // Register runs this at once and the task completes with -1.
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Spin));
            });

            // The continuation disposes the registration once the task completes by either path,
            // so no cancel callback stays attached to the token.
            return taskCompletionSource.Task.ContinueWith(task =>
            {
                cancellationRegistration.Dispose();
                return task.Result;
            });
        }
    }
}
