/*
 * Waits for the player to tap one not-yet-picked item widget and reports the tapped widget's index
 * as the result. It collects the available item ids from the latest model, then enables and
 * subscribes only the widgets at those indexes. It completes on the first touch release or on
 * cancellation, and either path disables the same widgets again. Each item's Id is treated as its
 * position in the widget array.
 */
namespace BRITEVEX.LaMuseumBonus.BonusGameContainer
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Models;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using MinigameCore.Contracts;
    using MinigameCore.Dto;
    using AnimationBuilder.Contracts.ResourceProvider;
    using XLog;
    using SF.Common.Logging;

    public class LaMuseumBonusInputProcessor : IInputProcessor<LaMuseumBonusStartModel, LaMuseumBonusClickModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LaMuseumBonusInputProcessor));
        /// <summary>
        /// Holds the ids of items not yet selected. UpdateAvailableItems fills it before
        /// subscribing, and unsubscribing reads it again, so both steps touch the same widgets.
        /// </summary>
        private List<int> _availableItems;

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, LaMuseumBonusStartModel startModel, LaMuseumBonusClickModel clickModel, CancellationToken token)
        {
            ControlNode bonusMainNode = resourceProvider.GetObjectById<ControlNode>(LaMuseumBonusConstants.BonusMainElement);
            // Widget order gives each item its index, which is reported as the selected id and
            // compared with the ids in _availableItems.
            WidgetNode[] items = bonusMainNode.GetAllChildByPattern<WidgetNode>("item_{0}", 0).ToArrayOrSelf();
            UpdateAvailableItems(startModel, clickModel);

            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            // Declared before the cancellation callback so that both that callback and the handler
            // itself can unsubscribe it.
            Action<WidgetNode, AbstractTouchEvent> onItemTouched = null;

            Log.Info(LogCategory.Machine, $"Waiting for user input begins.");

            // On cancellation the result is -1 with UserActionType.UserInput.
            var cancellationTokenRegistration = token.Register(() =>
            {
                // A touch may already have completed the task; the registration is
                // only disposed in the continuation.
                if (taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.UserInput)))
                {
                    UnsubscribeItems(items, onItemTouched);
                }
            });
            // Callers get this continuation, which logs the result and frees the cancellation
            // registration after either a touch or cancellation completes the task.
            var backToBonusTask = taskCompletionSource.Task.ContinueWith(task =>
            {
                Log.Info(LogCategory.Machine, $"Task of waiting for user input has completed with result: {task.Result}");
                cancellationTokenRegistration.Dispose();
                return task.Result;
            });

            onItemTouched = (selectedItem, touchEvent) =>
            {
                // Only a touch release picks an item; other touch events are ignored.
                if (touchEvent is UpEvent)
                {
                    var selectedId = Array.IndexOf(items, selectedItem);
                    // Unsubscribing before SetResult detaches and disables every available item,
                    // so a second touch cannot try to complete the task again.
                    UnsubscribeItems(items, onItemTouched);
                    taskCompletionSource.SetResult(new UserActionResult(selectedId, UserActionType.UserInput));
                }
            };
            SubscribeItems(items, onItemTouched);

            return backToBonusTask;
        }

        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (var i = 0; i < items.Length; i++)
            {
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent += subscribeAction;
                    items[i].Disabled = false;
                    // Each enabled item also gets the "up" state machine event, the counterpart of
                    // "dis" on unsubscribe.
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
                    items[i].PostStateMachineEvent("dis");
                }
            }
        }

        private void UpdateAvailableItems(LaMuseumBonusStartModel startModel, LaMuseumBonusClickModel clickModel)
        {
            _availableItems = new List<int>();
            // Before the first click the items come from the start model; after that they come
            // from the latest click model, whose list already marks the last pick as selected.
            var items = clickModel == null ? startModel.FeatureItems : clickModel.FeatureItems;
            foreach (var item in items)
            {
                if (!item.Selected)
                {
                    _availableItems.Add(item.Id);
                }
            }
        }
    }
}
