/*
 * Waits for one tap on the game scene and turns it into a UserActionResult. It finds the close and
 * info buttons and the item_{n} widgets, enables only the items whose array index is an unpicked
 * combination id, and attaches one shared handler to those items and both buttons. The first
 * up-touch detaches the handler everywhere, disables the enabled items again and completes the
 * task; a cancelled token completes it with -1 instead. The returned task is a continuation that
 * logs the result and disposes the cancellation registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using SF.Common.Logging;
using BRITEVEX.ArcDeTriompheBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ArcDeTriompheBonus.BonusGameContainer
{
    public class ArcDeTriompheBonusInputProcessor :
        IInputProcessor<ArcDeTriompheBonusStartModel, ArcDeTriompheBonusClickModel>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("ArcDeTriompheBonusInputProcessor");
        /// <summary>
        /// Indices of tappable items, rebuilt on each wait; UnsubscribeItems reads the same list,
        /// so it must match what SubscribeItems saw.
        /// </summary>
        private List<int> _availableItems;

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            ArcDeTriompheBonusStartModel startModel,
            ArcDeTriompheBonusClickModel clickModel,
            CancellationToken token)
        {
            var gameControl = resourceProvider.GetObjectById<ControlNode>("game");
            var closeButton = gameControl.BfSearch<WidgetNode>("btn_close");
            var infoButton = gameControl.BfSearch<WidgetNode>("btn_moreInfo");
            // An item's index in this array is both the combination id tested against
            // _availableItems and the value reported when it is tapped.
            var items = gameControl.GetAllChildByPattern<WidgetNode>("item_{0}").ToArrayOrSelf();
            UpdateAvailableItems(startModel, clickModel);

            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            Log.Info(LogCategory.Machine, "Waiting for user input begins.");
            // Cancellation completes the wait with -1 and removes the handlers. If a tap has already
            // set the result, a later cancel leaves it as it is.
            Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> itemSelected = null;
            // itemSelected is declared before both lambdas so the cancel callback and the handler
            // itself can detach it.
            var cancellationTokenRegistration = token.Register(() =>
            {
                if (taskCompletionSource.TrySetResult(new UserActionResult(-1)))
                {
                    UnsubscribeItems(items, itemSelected);
                    closeButton.TouchEvent -= itemSelected;
                    infoButton.TouchEvent -= itemSelected;
                }
            });

            // The continuation runs on either path, so the registration is disposed whether a tap
            // or a cancel finished the wait.
            var userActionTask = taskCompletionSource.Task.ContinueWith(task =>
                {
                    Log.Info(LogCategory.Machine,
                        $"Task of waiting for user input has completed with result: {task.Result}");
                    cancellationTokenRegistration.Dispose();
                    return task.Result;
                }
            );

            itemSelected = (selectedItem, touchEvent) =>
            {
                // Only the up event acts; other touch events leave the handler attached and the
                // task pending.
                if (touchEvent is Monosyne.Events.UpEvent)
                {
                    UnsubscribeItems(items, itemSelected);
                    closeButton.TouchEvent -= itemSelected;
                    infoButton.TouchEvent -= itemSelected;

                    UserActionResult userActionResult;
                    // Info maps to 0 and close to 1, both typed Infobutton; an item maps to its
                    // array index.
                    switch (selectedItem.Id)
                    {
                        case "btn_moreInfo":
                            userActionResult = new UserActionResult(0, UserActionType.Infobutton);
                            break;
                        case "btn_close":
                            userActionResult = new UserActionResult(1, UserActionType.Infobutton);
                            break;
                        default:
                            userActionResult = new UserActionResult(Array.IndexOf(items, selectedItem));
                            break;
                    }

                    taskCompletionSource.SetResult(userActionResult);
                }
            };

            SubscribeItems(items, itemSelected);
            closeButton.TouchEvent += itemSelected;
            infoButton.TouchEvent += itemSelected;

            return userActionTask;
        }

        /// <summary>
        /// Enables each available item, attaches the handler and posts the "up" state event to it.
        /// </summary>
        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
        {
            for (var index = 0; index < items.Length; index++)
            {
                if (_availableItems.Contains(index))
                {
                    items[index].TouchEvent += subscribeAction;
                    items[index].Disabled = false;
                    items[index].PostStateMachineEvent("up");
                }
            }
        }

        /// <summary>
        /// Mirrors SubscribeItems: detaches the handler, disables the item and posts "dis";
        /// unavailable items are left untouched.
        /// </summary>
        private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
        {
            for (var index = 0; index < items.Length; index++)
            {
                if (_availableItems.Contains(index))
                {
                    items[index].TouchEvent -= subscribeAction;
                    items[index].Disabled = true;
                    items[index].PostStateMachineEvent("dis");
                }
            }
        }

        /// <summary>
        /// Before any click the start model is used, and after that the latest click model.
        /// Available ids are combination ids that match no picked item's Id, e.g. combinations 0 to
        /// 9 with picks 2 and 5 leave 0, 1, 3, 4 and 6 to 9.
        /// </summary>
        private void UpdateAvailableItems(ArcDeTriompheBonusStartModel startModel,
            ArcDeTriompheBonusClickModel clickModel)
        {
            _availableItems = new List<int>();

            if (clickModel == null)
            {
                foreach (var item in startModel.CombinationsItems)
                    if (startModel.SelectedItems.All(pickedItem => pickedItem.Id != item.Id))
                    {
                        _availableItems.Add(item.Id);
                    }
            }
            else
            {
                foreach (var item in clickModel.CombinationsItems)
                    if (clickModel.SelectedItems.All(pickedItem => pickedItem.Id != item.Id))
                    {
                        _availableItems.Add(item.Id);
                    }
            }
        }
    }
}
