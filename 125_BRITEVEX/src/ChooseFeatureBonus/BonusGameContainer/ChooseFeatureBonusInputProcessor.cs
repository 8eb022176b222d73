/*
 * Waits for the player to release a touch on one of the item_{n} widgets under the game node and
 * reports that widget's index as a click. Subscribing enables each item and posts an "up"
 * state-machine event to it. The first up event, or cancellation of the token, unsubscribes and
 * disables every item and completes the task. The returned continuation disposes the cancellation
 * registration before passing the result on.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models;
using Monosyne.Ext;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer
{
    public class ChooseFeatureBonusInputProcessor :
        IInputProcessor<ChooseFeatureBonusStartModel, ChooseFeatureBonusClickModel>
    {
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            ChooseFeatureBonusStartModel startModel, ChooseFeatureBonusClickModel clickModel,
            CancellationToken token)
        {
            var items = resourceProvider.GetObjectById<ControlNode>("game").GetAllChildByPattern<WidgetNode>("item_{0}")
                .ToArray();

            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            System.IDisposable cancellationTokenRegistration = token.Register(() =>
            {
                UnsubscribeItems(items, TouchEventHandler);
                // Cancellation reports index -1, so callers can tell it apart from a real pick.
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Click));
            });

            var continuation = taskCompletionSource.Task.ContinueWith(task =>
            {
                cancellationTokenRegistration.Dispose();

                return task.Result;
            });

            void TouchEventHandler(WidgetNode selectedItem, AbstractTouchEvent touchEvent)
            {
                if (touchEvent is UpEvent)
                {
                    // The index is the widget's position in the items array as returned by the
                    // pattern search; touch events other than UpEvent are ignored.
                    var userActionResult = new UserActionResult(Array.IndexOf(items, selectedItem),
                        UserActionType.Click);
                    UnsubscribeItems(items, TouchEventHandler);
                    taskCompletionSource.SetResult(userActionResult);
                }
            }

            SubscribeItems(items, TouchEventHandler);

            return continuation;
        }

        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].TouchEvent += subscribeAction;
                items[i].Disabled = false;
                items[i].PostStateMachineEvent("up");
            }
        }

        private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].TouchEvent -= subscribeAction;
                items[i].Disabled = true;
            }
        }
    }
}
