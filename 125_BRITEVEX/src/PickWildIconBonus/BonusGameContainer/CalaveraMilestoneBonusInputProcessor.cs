/*
 * Waits for the player to tap one of the current round's item widgets and resolves with that
 * widget's position. Each call finds the widgets named step_{round}_item_{n} under the main
 * element. It rebuilds the available positions from all of them and removes the already selected
 * picks and the last clicked item. It then enables and subscribes only those widgets. The first up
 * event or a cancellation resolves the task once and unsubscribes the same widgets.
 * _availableItems is the shared set that both subscribing and unsubscribing consult.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PickWildIconBonus.BonusGameContainer.Models;

#endregion

namespace BRITEVEX.PickWildIconBonus.BonusGameContainer
{
    public class CalaveraMilestoneBonusInputProcessor : IInputProcessor<CalaveraMilestoneStartModel, CalaveraMilestoneClickModel>
    {
        private List<int> _availableItems;
        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, CalaveraMilestoneStartModel startModel, CalaveraMilestoneClickModel clickModel, CancellationToken token)
        {
            // For round 1 this gives the pattern "step_1_item_{0}", which is passed to
            // GetAllChildByPattern.
            var itemsPath = string.Format("step_{0}_item_", startModel.RoundId) + "{0}";
            var items = resourceProvider.GetObjectById<ControlNode>(CalaveraMilestoneConstants.BonusMainElement).GetAllChildByPattern<WidgetNode>(itemsPath).ToArrayOrSelf();

            // Available entries are array positions 0 to Length-1, and UpdateAvailableItems
            // removes ItemIds from them. The two line up only where an item's ItemId is its
            // position in the array.
            _availableItems = Enumerable.Range(0, items.Length).ToList();
            UpdateAvailableItems(startModel, clickModel);

            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            SubscribeItems(items, SelectItem);
            // Cancellation resolves with index -1 instead of faulting the task, and releases the items.
            var cancellationTokenRegistration = token.Register(() =>
            {
                // Unsubscribing here happens only if cancellation won the race. If a tap resolved
                // first, SelectItem has already unsubscribed.
                if (taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Normal)))
                {
                    UnsubscribeItems(items, SelectItem);
                }
            });

            // The registration is disposed on either path. Reading task.Result does not throw,
            // because the source is only ever completed through TrySetResult.
            var resultTask = taskCompletionSource.Task.ContinueWith(task =>
                                                                    {
                                                                        cancellationTokenRegistration.Dispose();
                                                                        return task.Result;
                                                                    }
                                                                    );
            return resultTask;

            // Only an UpEvent counts, and other touch events are ignored. Unsubscribing before
            // resolving stops further taps, and TrySetResult makes a tap that races cancellation
            // harmless.
            void SelectItem(WidgetNode selectedItem, Monosyne.Events.AbstractTouchEvent touchEvent)
            {
                if (touchEvent is Monosyne.Events.UpEvent)
                {
                    var rigth = Array.IndexOf(items, selectedItem);
                    UnsubscribeItems(items, SelectItem);
                    taskCompletionSource.TrySetResult(new UserActionResult(rigth, UserActionType.Normal));
                }
            }
        }

        /// <summary>
        /// Only available positions get the handler, are enabled and receive the "up" state machine
        /// event. Other widgets keep their current Disabled value.
        /// </summary>
        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent += subscribeAction;
                    items[i].Disabled = false;
                    items[i].PostStateMachineEvent("up");
                }
            }
        }
        
        /// <summary>
        /// This relies on _availableItems being unchanged since subscribing, so exactly the
        /// subscribed widgets are released and disabled.
        /// </summary>
        private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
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

        /// <summary>
        /// clickModel is null when no pick has been processed yet. Removing an id that is not in
        /// the list leaves it unchanged.
        /// </summary>
        private void UpdateAvailableItems(CalaveraMilestoneStartModel startModel, CalaveraMilestoneClickModel clickModel)
        {
            foreach (var item in startModel.PickedItems)
            {
                if (item.Selected)
                {
                    _availableItems.Remove(item.ItemId);
                }
            }
            
            if (clickModel != null)
            {
                _availableItems.Remove(clickModel.ChouseItem.ItemId);
            }
        }
    }
}
