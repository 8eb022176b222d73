/*
 * Waits for one press of the start button. The button is subscribed and enabled. Either the first
 * click or a cancellation then unsubscribes and disables it and completes the task source. A
 * continuation disposes the token registration before passing the result on.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.InputProcessor
{
    public class CubsAndJoeysSuperFsBonusInputProcessor : IInputProcessor<CubsAndJoeysSuperFsBonusStartModel, CubsAndJoeysSuperFsBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, CubsAndJoeysSuperFsBonusStartModel bonusStartModel,
            CubsAndJoeysSuperFsBonusClickModel bonusClickModel, CancellationToken token)
        {
            var completionSource = new TaskCompletionSource<UserActionResult>();
            var button = resourceProvider.GetObjectById<ButtonNode>(CubsAndJoeysSuperFsBonusConstants.ButtonId);

            // The handler unsubscribes itself, so a second click cannot reach SetResult, which
            // would throw on a completed source.
            void SubscribeAction()
            {
                button.Clicked -= SubscribeAction;
                button.Disabled = true;
                completionSource.SetResult(new UserActionResult(0, UserActionType.Play));
            }

            button.Clicked += SubscribeAction;
            button.Disabled = false;

            // If the token is already canceled, Register runs this callback at once, and the task
            // ends with -1 and None. TrySetResult avoids throwing when a click has already
            // completed the source.
            var cancellationTokenRegistration = token.Register(() =>
            {
                button.Clicked -= SubscribeAction;
                button.Disabled = true;
                completionSource.TrySetResult(new UserActionResult(-1, UserActionType.None));
            });

            return completionSource.Task
                .ContinueWith(task =>
                {
                    cancellationTokenRegistration.Dispose();
                    // The task has already completed here, so reading Result does not block.
                    return task.Result;
                });
        }
    }
}
