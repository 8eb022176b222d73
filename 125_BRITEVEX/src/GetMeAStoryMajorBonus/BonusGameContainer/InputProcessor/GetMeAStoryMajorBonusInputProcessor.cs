/*
 * Waits for the player to press the start button and resolves a UserActionResult: index 0 on a
 * click, or -1 when the token is cancelled. A ContinueWith wrapper disposes the cancellation
 * registration once the result is set. After the first click isButtonWasClicked stays true, so
 * every later call returns an already completed result of 0 without enabling the button.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.InputProcessor
{
    public class GetMeAStoryMajorBonusInputProcessor : IInputProcessor<GetMeAStoryMajorBonusStartModel, GetMeAStoryMajorBonusClickModel>
    {
        /// <summary>
        /// Set only by the click handler.
        /// </summary>
        private bool isButtonWasClicked;

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, GetMeAStoryMajorBonusStartModel startModel, GetMeAStoryMajorBonusClickModel
        clickModel, CancellationToken token)
        {
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            var button = resourceProvider.GetObjectById<ButtonNode>(GetMeAStoryMajorBonusConstants.StartBtnId);

            // If the token is already cancelled, the callback runs at once and the result is -1
            // before the button is touched.
            var cancellationTokenRegistration = token.Register
            (
                () =>
                { taskCompletionSource.SetResult(new UserActionResult(-1, UserActionType.Positive)); }
            );

            var task = taskCompletionSource.Task.ContinueWith
            (
                completedTask =>
                {
                    cancellationTokenRegistration.Dispose();

                    return completedTask.Result;
                }, CancellationToken.None
            );

            if (!isButtonWasClicked)
            {
                button.Clicked += ButtonClicked;
                // The handler unsubscribes itself, so one click completes one wait. TrySetResult
                // means a click after cancellation does not throw.
                void ButtonClicked()
                {
                    button.Clicked -= ButtonClicked;
                    button.Disabled = true;
                    button.ToState(GetMeAStoryMajorBonusConstants.DisState);
                    taskCompletionSource.TrySetResult(new UserActionResult(0, UserActionType.Positive));
                    isButtonWasClicked = true;
                }

                button.Disabled = false;
                button.ToState(GetMeAStoryMajorBonusConstants.UpState);
                return task;
            }

            // The continuation attached above still runs here and disposes the registration, even
            // though the raw task is returned.
            taskCompletionSource.TrySetResult(new UserActionResult(0, UserActionType.Positive));

            return taskCompletionSource.Task;
        }
    }
}
