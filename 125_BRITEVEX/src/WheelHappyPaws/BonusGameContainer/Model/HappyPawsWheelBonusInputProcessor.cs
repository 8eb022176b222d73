/*
 * Waits for one press of the item_0 button and returns a UserActionResult. The button is enabled
 * while waiting and disabled again once a click or a cancellation arrives.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelHappyPaws.BonusGameContainer.Model
{
    public class HappyPawsWheelBonusInputProcessor : IInputProcessor<HappyPawsWheelBonusStartModel, HappyPawsWheelBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, HappyPawsWheelBonusStartModel bonusStartModel, HappyPawsWheelBonusClickModel bonusClickModel, CancellationToken token)
        {
            var tcs = new TaskCompletionSource<UserActionResult>();
            var button = resourceProvider.GetObjectById<Monosyne.Scene.V3.Widgets.ButtonNode>(HappyPawsWheelBonusConstants.ButtonId);
            
            void SubscribeAction()
            {
                // Unsubscribing first makes the handler run at most once, even if Clicked fires
                // again before the button is disabled.
                button.Clicked -= SubscribeAction;
                button.Disabled = true;
                // TrySetResult lets whichever of click or cancellation comes first decide the
                // result; the later one does nothing.
                tcs.TrySetResult(new UserActionResult(0, UserActionType.Option1));
            }

            button.Clicked += SubscribeAction;
            button.Disabled = false;
            
            // Cancellation removes the click handler, disables the button and completes with index -1
            // instead of faulting the task.
            var tokenRegistration = token.Register(() =>
            {
                // If the token is already cancelled, Register runs this callback at once and the
                // call resolves to -1 without waiting.
                button.Clicked -= SubscribeAction;
                button.Disabled = true;
                tcs.TrySetResult(new UserActionResult(-1, UserActionType.Option1));
            });
            
            // Disposing after completion stops a later cancellation from running; task.Result
            // cannot throw because the source only ever receives results.
            return tcs.Task.ContinueWith(task =>
            {
                tokenRegistration.Dispose();
                return task.Result;
            });
        }
    }
}
