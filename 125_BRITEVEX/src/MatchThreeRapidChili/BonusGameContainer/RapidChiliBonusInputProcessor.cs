/*
 * Waits for the player to tap one of the pick widgets and reports which one, while tracking which
 * widget positions are still pickable across calls. Each WaitForUserInput call first removes
 * already-picked items from the available list, then enables and subscribes only the remaining
 * widgets. It returns a task that finishes on the first touch release or on cancellation, after
 * which the widgets are unsubscribed and disabled again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer
{
    public class RapidChiliBonusInputProcessor : IInputProcessor<RapidChiliStartModel, RapidChiliClickModel>
    {
        private readonly List<int> _availableItems;

        public RapidChiliBonusInputProcessor()
        {
            // Positions 0 to 19 of the item widgets; removals use ItemId, so the code treats an
            // item's id as its widget position.
            _availableItems = Enumerable.Range(0, 20).ToList();
        }

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, RapidChiliStartModel startModel, RapidChiliClickModel clickModel, CancellationToken token)
        {
            var controlNode = resourceProvider.GetObjectById<ControlNode>("game");
            var items = controlNode.GetAllChildByPattern<WidgetNode>("item_{0}").ToArrayOrSelf();
            UpdateAvailableItems(startModel, clickModel);

            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            // Declared before assignment so the handler can unsubscribe itself and the cancel
            // callback can reach it.
            Action<WidgetNode, AbstractTouchEvent> onItemTouched = null;
            var cancellationTokenRegistration = token.Register(() =>
            {
                UnsubscribeItems(items, onItemTouched);
                // Cancellation reports index -1; TrySetResult lets whichever of cancel or tap
                // comes first decide, and the later one is ignored.
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.ButtonClicked));
            });

            // The continuation disposes the registration once a result exists, so a later cancel
            // no longer touches the widgets.
            Task<UserActionResult> task = taskCompletionSource.Task.ContinueWith(t =>
            {
                cancellationTokenRegistration.Dispose();
                return t.Result;
            });

            onItemTouched = (selectedItem, touchEvent) =>
            {
                if (touchEvent is UpEvent)
                {
                    // The result is the widget's position in the found array, matched against the
                    // same positions kept in _availableItems.
                    var indexOf = Array.IndexOf(items, selectedItem);
                    UnsubscribeItems(items, onItemTouched);
                    taskCompletionSource.TrySetResult(new UserActionResult(indexOf, UserActionType.ButtonClicked));
                }
            };

            SubscribeItems(items, onItemTouched);

            return task;
        }

        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (var i = 0; i < items.Length; i++)
            {
                // Only available positions are enabled and subscribed; picked ones stay disabled.
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent += subscribeAction;
                    items[i].Disabled = false;
                    items[i].PostStateMachineEvent("up");
                }
            }
        }

        private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (var i = 0; i < items.Length; i++)
            {
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent -= subscribeAction;
                    items[i].Disabled = true;
                }
            }
        }

        private void UpdateAvailableItems(RapidChiliStartModel startModel, RapidChiliClickModel clickModel)
        {
            // A null click model means the first wait after start, so every preselected item is
            // removed; afterwards only the last clicked item is removed, and removing an absent id
            // does nothing.
            if (clickModel == null)
            {
                var pickedItems = startModel.PickedItems;

                foreach (var pickedItem in pickedItems)
                {
                    if (pickedItem.Selected)
                    {
                        _availableItems.Remove(pickedItem.ItemId);
                    }
                }
            }
            else
            {
                _availableItems.Remove(clickModel.SelectedItem.ItemId);
            }
        }
    }
}
