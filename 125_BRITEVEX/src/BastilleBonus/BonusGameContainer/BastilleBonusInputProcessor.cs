/*
 * Waits for a single tap on the bonus scene and reports it as a UserActionResult. The method looks
 * up the close button, the info button and the item_N nodes. It enables and subscribes only the
 * items not yet selected and attaches one shared handler to all of them. The first up event
 * unsubscribes everything and completes the task, either as MoreInfo with code 0 or 1 or as
 * Perform with the item's array index. Cancelling the token completes the task as Perform with -1
 * instead, and the continuation disposes the token registration on either path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.BastilleBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BastilleBonus.BonusGameContainer
{
    public class BastilleBonusInputProcessor:IInputProcessor<BastilleBonusStartModel,BastilleBonusClickModel>
    {
        /// <summary>
        /// Ids of the unselected items, used directly as positions in the item_N array, so an
        /// item's Id must equal its index. Rebuilt on every wait.
        /// </summary>
        private List<int> _availableItems;

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            BastilleBonusStartModel startModel,BastilleBonusClickModel clickModel, CancellationToken token)
        {
            var scene = resourceProvider.GetObjectById<ControlNode>("main");
            var closeButton = scene.BfSearch<WidgetNode>("btn_close");
            var infoButton= scene.BfSearch<WidgetNode>("btn_moreInfo");
            var items = scene.GetAllChildByPattern<WidgetNode>("item_{0}", 0).ToArrayOrSelf();
            UpdateAvailableItems(startModel, clickModel);
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            // Declared before it is assigned so that the handler and the cancel callback can
            // remove this same delegate.
            Action<WidgetNode, AbstractTouchEvent> subscriptionAction = null;
            // Cancelling the token resolves the wait as a Perform on index -1, unless a tap has
            // already resolved the task.
            var cancellationTokenRegistration = token.Register(() =>
            {
                if (taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Perform)))
                {
                    UnsubscribeItems(items, subscriptionAction);
                    closeButton.TouchEvent -= subscriptionAction;
                    infoButton.TouchEvent -= subscriptionAction;
                }
            });
            // Disposes the cancellation registration once the wait has ended by a tap or by
            // cancellation.
            var task = taskCompletionSource.Task.ContinueWith(task1 =>
            {

                cancellationTokenRegistration.Dispose();
                return task1.Result;
            });
            subscriptionAction = (selectedItem, touchEvent) =>
            {
                // Only up events act; any other touch event leaves the wait open.
                if (touchEvent is UpEvent)
                {
                    UnsubscribeItems(items,subscriptionAction);
                    
                    closeButton.TouchEvent -= subscriptionAction;
                    infoButton.TouchEvent -= subscriptionAction;
                    UserActionResult result;
                    // Both buttons report MoreInfo, with 0 for the info button and 1 for close.
                    // Any other node reports Perform with its position in the items array.
                    switch (selectedItem.Id)
                    {
                        case "btn_moreInfo":
                            result=new UserActionResult(0,UserActionType.MoreInfo);
                            break;
                        case "btn_close":
                            result=new UserActionResult(1,UserActionType.MoreInfo);
                            break;
                        default:
                            result=new UserActionResult(Array.IndexOf(items, selectedItem),UserActionType.Perform);
                            break;
                    }
                    // TrySetResult, so a cancellation that already completed the task is not
                    // overwritten and does not throw.
                    taskCompletionSource.TrySetResult(result);
                }
            };
            SubscribeItems(items, subscriptionAction);
            closeButton.TouchEvent+=subscriptionAction;
            infoButton.TouchEvent+=subscriptionAction;
            return task;
        }

        private void SubscribeItems(WidgetNode[] items,
            Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            // Only available items are subscribed and enabled. Items that are already selected
            // keep their current Disabled state.
            for (int i = 0; i < items.Length; i++)
            {
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent += subscribeAction;
                    items[i].Disabled = false;
                }
            }

        }
        /// <summary>
        /// Reverses SubscribeItems over the same indexes and disables those items again.
        /// </summary>
        private void UnsubscribeItems(WidgetNode[] items,
            Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent -= subscribeAction;
                    items[i].Disabled = true;
                }
            }
            
        }

        private void UpdateAvailableItems(BastilleBonusStartModel startModel,BastilleBonusClickModel clickModel)
        {
            _availableItems=new List<int>();
            // After a click the click model's item list is used; before any click the start
            // model's list is used.
            var itemList = clickModel==null?startModel.ActualItems:clickModel.ActualItems;
            foreach (var item in itemList)
            {
                if (!item.Selected)
                {
                    _availableItems.Add(item.Id);
                }
            }
        }
    }
}
