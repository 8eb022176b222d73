/*
 * Waits for the player to touch one of the bonus game's item widgets and reports which one. Each
 * wait rebuilds the list of unpicked item ids from the start or click model, enables and
 * subscribes only those widgets, and completes a TaskCompletionSource on the first touch-up or on
 * cancellation. Every path that completes it first disables and unsubscribes the same widgets.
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
using SF.Common.Logging;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PreciousGemstone.BonusGameContainer.Models;
using XLog;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer
{
    public class PreciousGemstoneBonusInputProcessor : IInputProcessor<PreciousGemstoneBonusStartModel,
        PreciousGemstoneBonusClickModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PreciousGemstoneBonusInputProcessor));

        /// <summary>
        /// Holds item Ids that SubscribeItems compares with widget positions, so an item's Id must
        /// equal its widget's index in the item_{n} array. The list is rebuilt at the start of
        /// every wait.
        /// </summary>
        private List<int> _availableItems;

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            PreciousGemstoneBonusStartModel startModel, PreciousGemstoneBonusClickModel clickModel,
            CancellationToken token)
        {
            // Positions in this array become the indices reported in Input results.
            var items = resourceProvider.GetObjectById<AbstractNode>("main_mc")
                .GetAllChildByPattern<WidgetNode>("item_{0}").ToArrayOrSelf();
            UpdateAvailableItems(startModel, clickModel);
            Log.Info(LogCategory.Machine, "Waiting for user input begins.");
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            Action<WidgetNode, AbstractTouchEvent> onItemTouched = null;
            // Cancelling completes the wait with index -1 as an Input result, not as a cancelled
            // task, and detaches the items first.
            var cancellationTokenRegistration = token.Register(() =>
            {
                UnsubscribeItems(items, onItemTouched);
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Input));
            });
            // The continuation disposes the cancellation registration once the wait finishes, then
            // passes the result through unchanged.
            var waiter = taskCompletionSource.Task.ContinueWith(task =>
            {
                cancellationTokenRegistration.Dispose();
                return task.Result;
            });
            onItemTouched = (selectedItem, touchEvent) =>
            {
                // Touch-down and other events leave the subscription in place; only a release
                // selects.
                if (!(touchEvent is UpEvent))
                    return;
                // Every widget is unsubscribed before the result is set, so a second touch cannot
                // set the result again.
                UnsubscribeItems(items, onItemTouched);
                // A widget with id btn_moreInfo reports InfoDialog with index 0; any other widget
                // reports its array position.
                var result = selectedItem.Id == "btn_moreInfo"
                    ? new UserActionResult(0, UserActionType.InfoDialog)
                    : new UserActionResult(Array.IndexOf(items, selectedItem), UserActionType.Input);
                taskCompletionSource.TrySetResult(result);
            };
            // An already cancelled token has completed the wait above; the items then stay off.
            if (!taskCompletionSource.Task.IsCompleted)
                SubscribeItems(items, onItemTouched);

            return waiter;
        }

        private void SubscribeItems(WidgetNode[] items,
            Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (var i = 0; i < items.Length; i++)
            {
                // Widgets of already-picked items are skipped, so their state is left as it was.
                if (!_availableItems.Contains(i))
                    continue;
                items[i].TouchEvent += subscribeAction;
                items[i].Disabled = false;
                items[i].PostStateMachineEvent("up");
            }
        }

        private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (var i = 0; i < items.Length; i++)
            {
                // Skips exactly the widgets SubscribeItems skipped, which works only while
                // _availableItems is unchanged between the two calls.
                if (!_availableItems.Contains(i))
                    continue;
                items[i].TouchEvent -= subscribeAction;
                items[i].Disabled = true;
                items[i].PostStateMachineEvent("dis");
            }
        }

        private void UpdateAvailableItems(PreciousGemstoneBonusStartModel startModel,
            PreciousGemstoneBonusClickModel clickModel)
        {
            _availableItems = new List<int>();
            // Start items are used before the first pick or when the click model carries
            // AvailableFeatures. Otherwise the click model's items are used, since the data
            // builder passes AvailableFeatures as null.
            var source = clickModel == null || clickModel.AvailableFeatures != null
                ? startModel.FeatureItems
                : clickModel.FeatureItems;
            foreach (var item in source)
            {
                // Already-picked items never become touchable again.
                if (item.Selected)
                    continue;
                _availableItems.Add(item.Id);
            }
        }
    }
}
