/*
 * Waits for a single press on either a game-play button or an interact button and reports which
 * one was released. Both button sets are found under the root by id pattern, then enabled and
 * subscribed at the start of each wait. The first release, or cancellation, unsubscribes and
 * disables all of them, so one wait yields exactly one result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Implementation
{
    public class MiniGameOneClickInputProcessor<TStartModel, TClickModel> : IInputProcessor<TStartModel, TClickModel>
        where TStartModel : MiniGameStartModel
        where TClickModel : MiniGameClickModel
    {
        private readonly string _rootObjectId;
        private readonly string _buttonGamePlayIdPattern;
        private readonly string _buttonInteractIdPattern;

        public MiniGameOneClickInputProcessor(string buttonGamePlayIdPattern = "item_{0}", string rootObjectId = "root", string buttonInteractIdPattern = "interact_item_{0}")
        {
            _buttonGamePlayIdPattern = buttonGamePlayIdPattern;
            _rootObjectId = rootObjectId;
            _buttonInteractIdPattern = buttonInteractIdPattern;
        }

        public virtual async Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, TStartModel startModel, TClickModel clickModel, CancellationToken token)
        {
            var gamePlayButtons = resourceProvider.GetObjectById<AbstractNode>(_rootObjectId).GetAllChildByPattern<WidgetNode>(_buttonGamePlayIdPattern).ToArrayOrSelf();
            var interactButtons = resourceProvider.GetObjectById<AbstractNode>(_rootObjectId).GetAllChildByPattern<WidgetNode>(_buttonInteractIdPattern).ToArrayOrSelf();
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            // The handler is declared before it is assigned so the lambda can unsubscribe itself
            // from every button.
            Action<WidgetNode, AbstractTouchEvent> subscribeAction = null;

            subscribeAction = (selectedButton, touchEvent) =>
            {
                // Only the release counts here, whereas the multi-click processor reacts to taps.
                if (!(touchEvent is UpEvent))
                    return;

                // The index is looked up among game-play buttons first and then among interact
                // buttons. For example releasing the third interact button gives -1 in the
                // game-play array, then index 2 with type Interact.
                var index = Array.IndexOf(gamePlayButtons, selectedButton);
                var result = new UserActionResult(index, UserActionType.Play);

                if (index == -1)
                {
                    index = Array.IndexOf(interactButtons, selectedButton);
                    result = new UserActionResult(index, UserActionType.Interact);
                }

                // All buttons are unsubscribed and disabled before the result is set, so no second
                // press can land in this wait.
                foreach (var node in gamePlayButtons)
                {
                    node.TouchEvent -= subscribeAction;
                    node.Disabled = true;
                }
                foreach (var node in interactButtons)
                {
                    node.TouchEvent -= subscribeAction;
                    node.Disabled = true;
                }

                taskCompletionSource.TrySetResult(result);
            };

            // Buttons are re-enabled on every wait, undoing the disabling left by the previous
            // choice or cancellation.
            foreach (var node in gamePlayButtons)
            {
                node.TouchEvent += subscribeAction;
                node.Disabled = false;
            }

            foreach (var node in interactButtons)
            {
                node.TouchEvent += subscribeAction;
                node.Disabled = false;
            }

            // On cancellation the result is -1 Play, and every button is unsubscribed and
            // disabled.
            using (token.Register(() =>
            {
                foreach (var node in gamePlayButtons)
                {
                    node.TouchEvent -= subscribeAction;
                    node.Disabled = true;
                }
                foreach (var node in interactButtons)
                {
                    node.TouchEvent -= subscribeAction;
                    node.Disabled = true;
                }
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Play));
            }))
            {
                // The registration is disposed once the result arrives, so a later cancellation of
                // the token runs nothing.
                return await taskCompletionSource.Task;
            }
        }
    }
}
