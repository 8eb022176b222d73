/*
 * Waits for one press of the spin button and turns it into a task result. WaitForUserInput finds
 * the button through the resource provider, subscribes a handler and then enables the button. On a
 * click, the handler detaches itself, disables the button and completes the task with 0 and
 * Continue. The returned task is a continuation that disposes the cancellation registration and
 * passes the result on.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model
{
    public class SweetToothWheelBonusInputProcessor : IInputProcessor<SweetToothFactoryWheelBonusStartModel, SweetToothWheelBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, SweetToothFactoryWheelBonusStartModel startModel, SweetToothWheelBonusClickModel clickModel, CancellationToken token)
        {
            var tcs = new TaskCompletionSource<UserActionResult>();

            var button = resourceProvider.GetObjectById<ButtonNode>(SweetToothFactoryWheelConstants.SpinButtonId);
     
            // The handler is declared as null first so that the lambda can refer to itself and
            // unsubscribe on its first click.
            System.Action subscribeAction = null;
            subscribeAction = () =>
            {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                tcs.TrySetResult(new UserActionResult(0, UserActionType.Continue));
            };
            button.Clicked += subscribeAction;

            button.Disabled = false;

            // Cancellation completes with -1 unless a click has already completed the task; a click
            // after it leaves the -1 as it is. Cancelling before the call fires this immediately.
            var tokenRegistration = token.Register(() => tcs.TrySetResult(new UserActionResult(-1, UserActionType.Continue)));

            // task.Result does not block here, because the continuation only runs after tcs has
            // completed.
            return tcs.Task.ContinueWith(task =>
            {
                tokenRegistration.Dispose();
                return task.Result;
            }, token);
        }
    }
}
