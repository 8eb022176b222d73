/*
 * Waits for the player to press the back-to-game button, or for cancellation. The button is
 * enabled while waiting and disabled again on either outcome, and the handler is removed in both
 * cases. A click completes the task with choice 0; cancellation completes it with -1. The
 * cancellation registration is disposed once the task finishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.InputProcessor
{
    public class GrizzlyKingSuperCoinGrabBonusInputProcessor : IInputProcessor<GrizzlyKingSuperCoinGrabBonusStartModel,
        GrizzlyKingSuperCoinGrabBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            GrizzlyKingSuperCoinGrabBonusStartModel bonusStartModel,
            GrizzlyKingSuperCoinGrabBonusClickModel bonusClickModel,
            CancellationToken token)
        {
            var tcs = new TaskCompletionSource<UserActionResult>();

            var button = resourceProvider.GetObjectById<ButtonNode>("btn_backToGame");

            // Declared as null first so the lambda can refer to itself and unsubscribe.
            Action subscribeAction = null;

            subscribeAction = () =>
            {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                tcs.SetResult(new UserActionResult(0, UserActionType.Click));
            };

            button.Clicked += subscribeAction;
            button.Disabled = false;

            var registration = token.Register(() =>
            {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                // TrySetResult, because a click may already have completed the task; in that case
                // this call returns false instead of throwing.
                tcs.TrySetResult(new UserActionResult(-1, UserActionType.Click));
            });

            // The continuation disposes the registration after either path completes. task.Result
            // then passes on the chosen result.
            return tcs.Task.ContinueWith(task =>
            {
                registration.Dispose();
                return task.Result;
            });
        }
    }
}
