/*
 * Waits for the player to press the back-to-game button and exposes that wait as a task. A press
 * completes with choice 0 and cancellation completes with -1; either path unsubscribes the handler
 * and disables the button. The returned continuation disposes the cancellation registration before
 * passing the result on.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Models;

namespace BRITEVEX.SweetToothCoinGrab.BonusGameContainer.InputProcessor
{
    public class SweetToothFactoryCoinGrabBonusInputProcessor : IInputProcessor<SweetToothFactoryCoinGrabBonusStartModel, SweetToothFactoryCoinGrabBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, SweetToothFactoryCoinGrabBonusStartModel bonusStartModel, SweetToothFactoryCoinGrabBonusClickModel bonusClickModel, CancellationToken token)
        {
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            var button = resourceProvider.GetObjectById<ButtonNode>("btn_backToGame");

            System.Action subscribeAction = null;
            // The handler removes itself on its first call, so later clicks cannot try to set the
            // result again.
            subscribeAction = () =>
            {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                taskCompletionSource.SetResult(new UserActionResult(0, UserActionType.Default));
            };
            button.Clicked += subscribeAction;
            // The button is enabled only after the handler is attached.
            button.Disabled = false;

            // If the token is already cancelled, Register runs this at once. TrySetResult keeps a
            // cancel that arrives after a click from throwing.
            var registration = token.Register(() =>
            {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Default));
            });

            return taskCompletionSource.Task.ContinueWith(task =>
            {
                registration.Dispose();
                return task.Result;
            });
        }
    }
}
