/*
 * Waits for the popup's back button. It enables the button, then completes a task with index 0 on
 * a click or index -1 when the cancellation token fires. In both cases it unsubscribes the handler
 * and disables the button again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.InputProcessor {
    public class GrizzlyKingSuperCoinGrabBonusInputProcessor : BRITEVEX.MinigameCore.Contracts.IInputProcessor<GrizzlyKingSuperCoinGrabBonusStartModel,
        GrizzlyKingSuperCoinGrabBonusClickModel> {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, GrizzlyKingSuperCoinGrabBonusStartModel bonusStartModel,
            GrizzlyKingSuperCoinGrabBonusClickModel bonusClickModel, CancellationToken token) {
            TaskCompletionSource<UserActionResult> tsk = new TaskCompletionSource<UserActionResult>();
            ButtonNode nextButton = resourceProvider.GetObjectById<ButtonNode>(GrizzlyKingSuperCoinGrabBonusConstants.ButtonId);
            // Declared before it is assigned so the lambda can remove itself from Clicked.
            Action subscribeAction = null;
            subscribeAction = () => {
                nextButton.Clicked -= subscribeAction;
                nextButton.Disabled = true;
                // Both outcomes report UserActionType.Canceled, so only the index tells them
                // apart: 0 for a click, -1 for cancellation.
                tsk.SetResult(new UserActionResult(0, UserActionType.Canceled));
            };
            nextButton.Clicked += subscribeAction;
            nextButton.Disabled = false;

            // Cancellation uses TrySetResult, so it does nothing if a click has already completed
            // the task.
            var registration = token.Register(() => {
                nextButton.Clicked -= subscribeAction;
                nextButton.Disabled = true;
                tsk.TrySetResult(new UserActionResult(-1, UserActionType.Canceled));
            });
            // The continuation disposes the token registration once the task completes, so a later
            // cancellation no longer touches the button.
            return tsk.Task.ContinueWith(task => {
                registration.Dispose();
                return task.Result;
            });
        }
    }
}
