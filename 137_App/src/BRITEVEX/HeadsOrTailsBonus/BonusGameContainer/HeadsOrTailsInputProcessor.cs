// Written from the program's callers (HeadsOrTailsActionBuilder, HeadsOrTailsConfiguration): waits for the player's call.
// "btn_heads" calls heads (0) and "btn_tails" tails (1), both sent to the service; "btn_info" opens the help pages (an
// info action 0, which the service is not told of) and their "btn_close" closes them (info action 1). The help pages'
// close button id is ours.
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.HeadsOrTailsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.HeadsOrTailsBonus.BonusGameContainer
{
    public class HeadsOrTailsInputProcessor : IInputProcessor<HeadsOrTailsStartModel, HeadsOrTailsClickModel>
    {
        public async Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, HeadsOrTailsStartModel startModel,
            HeadsOrTailsClickModel clickModel, CancellationToken token)
        {
            var buttons = new[]
            {
                (Button: resourceProvider.GetObjectById<WidgetNode>(HeadsOrTailsConstants.HeadsButtonId), Result: new UserActionResult(0, UserActionType.Play)),
                (Button: resourceProvider.GetObjectById<WidgetNode>(HeadsOrTailsConstants.TailsButtonId), Result: new UserActionResult(1, UserActionType.Play)),
                (Button: resourceProvider.GetObjectById<WidgetNode>(HeadsOrTailsConstants.InfoButtonId), Result: new UserActionResult(0, UserActionType.Info)),
                (Button: resourceProvider.GetObjectById<WidgetNode>(HeadsOrTailsConstants.HelpCloseButtonId), Result: new UserActionResult(1, UserActionType.Info)),
            };
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            void OnTouch(WidgetNode button, AbstractTouchEvent touchEvent)
            {
                if (!(touchEvent is UpEvent))
                    return;
                taskCompletionSource.TrySetResult(Array.Find(buttons, b => b.Button == button).Result);
            }

            foreach (var entry in buttons)
            {
                entry.Button.TouchEvent += OnTouch;
                entry.Button.Disabled = false;
            }

            try
            {
                using (token.Register(() => taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Play))))
                {
                    return await taskCompletionSource.Task;
                }
            }
            finally
            {
                foreach (var entry in buttons)
                {
                    entry.Button.TouchEvent -= OnTouch;
                    entry.Button.Disabled = true;
                }
            }
        }
    }
}
