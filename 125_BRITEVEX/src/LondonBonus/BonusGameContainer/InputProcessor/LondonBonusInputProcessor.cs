/*
 * Waits for one tap in the dice bonus and turns it into a user action result. WaitForUserInput
 * first works out which dice may be picked, using the click model or the start model when there is
 * no click. It then enables and subscribes only those dice, plus the more-info button, to one
 * shared handler. The first release or a token cancellation detaches every handler, disables those
 * dice again and completes a TaskCompletionSource. A continuation then logs the result and
 * disposes the cancellation registration. _availableItems is rebuilt on each call and read by both
 * subscribe and unsubscribe, so the two always touch the same dice.
 */
using System;
using System.Linq;
using System.Threading;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.LondonBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using System.Threading.Tasks;
using Monosyne.Components;

namespace BRITEVEX.LondonBonus.BonusGameContainer.InputProcessor
{
    public class LondonBonusInputProcessor : IInputProcessor<LondonBonusStartModel, LondonBonusClickModel>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("LondonBonusInputProcessor");
        /// <summary>
        /// Dice positions that may be picked this turn; feature item Ids are compared with array
        /// positions, so an item's Id has to equal its dice position.
        /// </summary>
        private System.Collections.Generic.List<int> _availableItems; 

        public virtual Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            LondonBonusStartModel startModel, LondonBonusClickModel clickModel, CancellationToken token)
        {
            TaskCompletionSource<UserActionResult> taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            // All dice widgets under the main node, in the order the pattern search returns them;
            // that order defines the index reported for a click.
            var items = resourceProvider.GetObjectById<ControlNode>(LondonBonusConstants.BonusMainElement).GetAllChildByPattern<WidgetNode>
                    (LondonBonusConstants.DiceIdPattern).ToArrayOrSelf();
            UpdateAvailableItems(startModel, clickModel);
            Log.Info(LogCategory.Machine, "Waiting for user input begins.");

            var infoButton = resourceProvider.GetObjectById<ControlNode>(LondonBonusConstants.BonusMainElement).BfSearch<WidgetNode>("btn_moreInfo");
            void OnItemOrInfoOnTouchEvent(WidgetNode selectedItem, AbstractTouchEvent touchEvent)
            {
                // Down and move events are ignored, so a selection only happens on release.
                if (touchEvent is UpEvent)
                {
                    infoButton.TouchEvent -= OnItemOrInfoOnTouchEvent;
                    UnsubscribeItems(items, OnItemOrInfoOnTouchEvent);
                    UserActionResult userActionResult;
                    // The info button reports Action with index 0; a die reports Click with its
                    // position in the full dice array, not in the available list.
                    if (selectedItem.Id == "btn_moreInfo")
                    {
                        userActionResult = new UserActionResult(0, UserActionType.Action);
                    }
                    else
                    {
                        userActionResult = new UserActionResult(Array.IndexOf(items, selectedItem), UserActionType.Click);
                    }

                    // TrySetResult is used because cancellation and a tap can both try to complete
                    // the task; only the first one takes effect.
                    taskCompletionSource.TrySetResult(userActionResult);
                }
            }

            void OnCancellationEvent()
            {
                // Cancellation gives index -1 with Click. Taps are detached first, so a later tap
                // cannot set the result a second time.
                infoButton.TouchEvent -= OnItemOrInfoOnTouchEvent;
                UnsubscribeItems(items, OnItemOrInfoOnTouchEvent);
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Click));
            }

            SubscribeItems(items, OnItemOrInfoOnTouchEvent);
            var cancellationTokenRegistration = token.Register(OnCancellationEvent);
            var resultTask = taskCompletionSource.Task.ContinueWith(task =>
            {
                Log.Info(LogCategory.Machine,
                    $"Task of waiting for user input has completed with result: {task.Result}");
                cancellationTokenRegistration.Dispose();
                return task.Result;
            }, token);
            infoButton.TouchEvent += OnItemOrInfoOnTouchEvent;
            return resultTask;
        }

        private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; i++)
            {
                // Only available dice are enabled and sent the up state; the rest keep whatever
                // state they already had.
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent += subscribeAction;
                    items[i].Disabled = false;
                    ((ControlNode)items[i]).PostStateMachineEvent("up");
                }
            }
        }

        private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (_availableItems.Contains(i))
                {
                    items[i].TouchEvent -= subscribeAction;
                    items[i].Disabled = true;
                    ((ControlNode)items[i]).PostStateMachineEvent("dis");
                }
            }
        }



        /// <summary>
        /// Uses the click model when one exists, otherwise the start model. At round 0 with 0
        /// attempts, only the first item already marked Selected becomes available, or none if no
        /// item is selected. In every other case each unselected item in the current round's group
        /// is available. For example, roundId 1 with items 3 and 4 in GroupId 1, where 4 is already
        /// selected, gives just [3].
        /// </summary>
        private void UpdateAvailableItems(LondonBonusStartModel startModel, LondonBonusClickModel clickModel)
        {
            _availableItems = new System.Collections.Generic.List<int>();
            int roundId = clickModel?.RoundId ?? startModel.RoundId; 
            var featureItems = clickModel == null ? startModel.FeatureItems : clickModel.FeatureItems;
            int attempts = clickModel?.Attempts ?? startModel.Attempts;
            if (roundId == 0 && attempts == 0) 
            {
                var selectedItem = featureItems.FirstOrDefault(x => x.Selected);
                if (selectedItem != null)
                {
                    _availableItems.Add(selectedItem.Id);
                }
            }
            else
            {
                foreach (LondonBonusFeatureItem item in featureItems.Where(item => !item.Selected && item.GroupId == roundId))
                {
                    _availableItems.Add(item.Id);
                }   
            }
       
        }
    }
}
