/*
 * Waits for one tap on the bonus screen and turns it into a UserActionResult. WaitForUserInput
 * finds the close, info and sound buttons and the item widgets under "main_mc". It then enables
 * and hooks only the items the models mark available, and returns a task that completes on the
 * first touch release or on cancellation. The shared handler unhooks everything before resolving,
 * so later taps cannot fire. _availableItems is rebuilt on each call and read by SubscribeItems,
 * so UpdateAvailableItems has to run first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer
{
    public class EiffelTowerBonusInputProcessor :
        IInputProcessor<EiffelTowerBonusStartModel, EiffelTowerBonusClickModel>
    {
        /// <summary>
        /// Holds item ids that are used as positions in the item widget array, not as widget ids.
        /// </summary>
        private List<int> _availableItems;

        public Task<UserActionResult> WaitForUserInput(
            IResourceProvider resourceProvider,
            EiffelTowerBonusStartModel startModel,
            EiffelTowerBonusClickModel clickModel,
            CancellationToken token)
        {
            var closeButton = resourceProvider.GetObjectById<ControlNode>("main_mc")
                .BfSearch<WidgetNode>("btn_close");
            var infoButton = resourceProvider.GetObjectById<ControlNode>("main_mc")
                .BfSearch<WidgetNode>("btn_moreInfo");
            var soundButton = resourceProvider.GetObjectById<ControlNode>("main_mc")
                .BfSearch<WidgetNode>("btn_sound");

            // A widget's position in this array is both the index matched against item ids and the
            // number returned in a Selected result.
            var allItems = resourceProvider.GetObjectById<AbstractNode>("main_mc")
                .GetAllChildByPattern<WidgetNode>("item_{0}").ToArrayOrSelf();

            UpdateAvailableItems(startModel, clickModel);
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            SubscribeItems(allItems, SubscribeAction);
            closeButton.TouchEvent += SubscribeAction;
            infoButton.TouchEvent += SubscribeAction;
            soundButton.TouchEvent += SubscribeAction;

            // Cancelling resolves the wait instead of faulting it. A cancel that comes after a tap
            // leaves the tap's result in place; a cancel unhooks the buttons.
            var cancellationTokenRegistration = token.Register(() =>
            {
                UnsubscribeItems(allItems, SubscribeAction);
                closeButton.TouchEvent -= SubscribeAction;
                infoButton.TouchEvent -= SubscribeAction;
                soundButton.TouchEvent -= SubscribeAction;
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Selected));
            });

            // Frees the cancellation registration once either a tap or a cancel has set the
            // result, then passes that result through.
            var task = taskCompletionSource.Task.ContinueWith(task
                =>
            {
                cancellationTokenRegistration.Dispose();
                return task.Result;
            });

            void SubscribeAction(WidgetNode selectedItem, AbstractTouchEvent touchEvent)
            {
                // Touch-down and other events are ignored; only the release counts as a choice.
                if (touchEvent is UpEvent)
                {
                    UnsubscribeItems(allItems, SubscribeAction);
                    closeButton.TouchEvent -= SubscribeAction;
                    infoButton.TouchEvent -= SubscribeAction;
                    soundButton.TouchEvent -= SubscribeAction;

                    // Buttons give the fixed codes 0, 1 and 2 as Touched, and an item gives its
                    // array position as Selected: for example, the fifth matched item widget gives
                    // 4. Cancellation gives -1 as Selected, so callers must check both the number
                    // and the type.
                    var result = selectedItem.Id switch
                    {
                        "btn_moreInfo" => new UserActionResult(0,
                            UserActionType.Touched),
                        "btn_close" => new UserActionResult(1,
                            UserActionType.Touched),
                        "btn_sound" => new UserActionResult(2,
                            UserActionType.Touched),
                        _ => new UserActionResult(Array.IndexOf(allItems, selectedItem), UserActionType.Selected)
                    };

                    taskCompletionSource.TrySetResult(result);
                }
            };

            return task;
        }

        /// <summary>
        /// Items whose position is not in the list get no handler and keep their current Disabled
        /// state.
        /// </summary>
        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (var i = 0; i < items.Length; i++)
            {
                if (!_availableItems.Contains(i))
                    continue;

                items[i].TouchEvent += subscribeAction;
                items[i].Disabled = false;
            }
        }

        /// <summary>
        /// Disables every item, including those that were never enabled by SubscribeItems.
        /// </summary>
        private static void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            foreach (var item in items)
            {
                item.TouchEvent -= subscribeAction;
                item.Disabled = true;
            }
        }


        /// <summary>
        /// Example: with no click model and a start model at row 0, the ids of row 0 are used;
        /// after a click with CurrentRow 2, the ids of row 3 are used. When a click model is given,
        /// ItemsByRow must contain row CurrentRow + 1, or an IndexOutOfRangeException is thrown.
        /// </summary>
        private void UpdateAvailableItems(EiffelTowerBonusStartModel startModel, EiffelTowerBonusClickModel clickModel)
        {
            _availableItems = new List<int>();
            if (clickModel == null)
            {
                foreach (var itemDto in startModel.ItemsByRow[startModel.CurrentRow])
                {
                    _availableItems.Add(itemDto.Id);
                }

                return;
            }

            foreach (var itemDto in clickModel.ItemsByRow[clickModel.CurrentRow + 1])
            {
                _availableItems.Add(itemDto.Id);
            }
        }
    }
}
