/*
 * Waits for one tap on a bonus game's play items or extra widgets and reports which one was
 * chosen. WaitForUserInput finds the play items by name pattern under a parent node and the extra
 * widgets by id. It enables and subscribes them, except items already picked, and returns a task.
 * A single touch handler completes that task with the tapped node's index and whether it was a
 * play item or an extra widget, then unsubscribes and disables every node. Cancelling the token
 * completes the task with index -1 instead.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.BonusGame.ModelV2;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BonusGame.Common.InputProcessor
{
    public class GenericBonusGameInputProcessor<TApiPreviewDto, TApiPlayDto> : IInputProcessor<MiniGameStartV2Model<TApiPreviewDto>, MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto>>
        where TApiPreviewDto : global::BonusGame.Api.Model.Dto.V2.BonusGameApiPreviewV2Dto
        where TApiPlayDto : global::BonusGame.Api.Model.Dto.V2.BonusGameApiPlayV2Dto
    {
        private readonly string _itemsParentId;
        private readonly string _itemPattern;
        private readonly string[] _interactUserActionNodeIds;

        /// <summary>
        /// By default it looks for children named by ItemPattern under the node "root"; the params
        /// ids name the extra widgets, and passing none leaves only play items.
        /// </summary>
        public GenericBonusGameInputProcessor(
            string itemsParentId = "root",
            string itemPattern = BonusGameConstants.ItemPattern,
            params string[] interactUserActionNodeIds)
        {
            _itemsParentId = itemsParentId;
            _itemPattern = itemPattern;
            _interactUserActionNodeIds = interactUserActionNodeIds;
        }

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
            MiniGameStartV2Model<TApiPreviewDto> startV2Model,
            MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto> clickV2Model,
            CancellationToken token)
        {
            // A play item's position in this array is the number reported as its choice and
            // compared against the selected ids.
            var playItems = resourceProvider.GetObjectById<ControlNode>(_itemsParentId).GetAllChildByPattern<WidgetNode>(_itemPattern).ToArrayOrSelf();
            var interactItems = new WidgetNode[0];
            if (_interactUserActionNodeIds != null && _interactUserActionNodeIds.Length > 0)
            {
                interactItems = new WidgetNode[_interactUserActionNodeIds.Length];
                for (var i = 0; i < _interactUserActionNodeIds.Length; i++)
                {
                    var nodeName = _interactUserActionNodeIds[i];
                    interactItems[i] = resourceProvider.GetObjectById<WidgetNode>(nodeName);
                }
            }
            
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            // Declared first and assigned afterwards so the lambda can refer to itself when
            // unsubscribing.
            System.Action<WidgetNode, AbstractTouchEvent> subscribeAction = null;
            subscribeAction = (selectedItem, touchEvent) =>
            {
                // Only finger-up events count as a choice; other touch phases are ignored.
                if (!(touchEvent is UpEvent))
                    return;

                // A touch after cancellation only detaches the handler, since the token
                // registration has already set the result.
                if (token.IsCancellationRequested)
                {
                    UnsubscribeItems(interactItems, subscribeAction);                    
                    UnsubscribeItems(playItems, subscribeAction);                    
                    return;
                }

                // Extra widgets are checked first. For example, a tap on the second extra widget
                // gives index 1 with AdditionalWidget, while a tap on play item 2 gives index 2
                // with Choose.
                var interactUserActionNodeIndex = System.Array.IndexOf(interactItems, selectedItem);
                if (interactUserActionNodeIndex > -1)
                {
                    taskCompletionSource.SetResult(new UserActionResult(interactUserActionNodeIndex, UserActionType.AdditionalWidget));
                }
                else
                {
                    var itemIndex = System.Array.IndexOf(playItems, selectedItem);
                    taskCompletionSource.SetResult(new UserActionResult(itemIndex, UserActionType.Choose));
                }
                UnsubscribeItems(interactItems, subscribeAction);
                UnsubscribeItems(playItems, subscribeAction);
            };

            // TrySetResult is used, so a cancellation after a choice has been made leaves the
            // chosen result in place.
            var registration = token.Register(() => { taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Choose)); });
            // The continuation disposes the registration once the task completes, whichever path
            // completed it.
            var userChoiceTask = taskCompletionSource.Task.ContinueWith(task =>
            {
                registration.Dispose();
                return task.Result;
            });

            SubscribeItems(playItems, interactItems, subscribeAction, GetSelectedItemsIds(startV2Model, clickV2Model));

            return userChoiceTask;
        }

        private int[] GetSelectedItemsIds(MiniGameStartV2Model<TApiPreviewDto> startV2Model,
            MiniGameClickV2Model<TApiPreviewDto, TApiPlayDto> clickV2Model)
        {
            // Without a click model the preview's selected ids are used, otherwise those of the
            // latest play response; a null list becomes empty, so every item is offered.
            var selectedItems = clickV2Model == null ? startV2Model.Dto.selectedItemIds : clickV2Model.PlayDto.selectedItemIds;

            return selectedItems ?? Core.Utils.Array<int>.Empty;
        }

        private void SubscribeItems(WidgetNode[] playItems, WidgetNode[] interactItems, System.Action<WidgetNode, AbstractTouchEvent> subscribeAction, int[] selectedItemIds)
        {
            for (var i = 0; i < interactItems.Length; i++)
            {
                var interactItem = interactItems[i];
                interactItem.TouchEvent += subscribeAction;
                interactItem.Disabled = false;
                interactItem.PostStateMachineEvent(BonusGameConstants.UpState);
            }

            // Example: with selected ids {1} and four items, item 1 is disabled and not subscribed
            // while items 0, 2 and 3 become tappable; all four still receive UpState.
            for (var i = 0; i < playItems.Length; i++)
            {
                if (System.Linq.Enumerable.Contains(selectedItemIds, i))
                {
                    playItems[i].Disabled = true;
                    playItems[i].PostStateMachineEvent(BonusGameConstants.UpState);
                    continue;
                }

                playItems[i].TouchEvent += subscribeAction;
                playItems[i].Disabled = false;
                playItems[i].PostStateMachineEvent(BonusGameConstants.UpState);
            }
        }

        private void UnsubscribeItems(WidgetNode[] items, System.Action<WidgetNode, AbstractTouchEvent> subscribeAction)
        {
            for (var i = 0; i < items.Length; i++)
            {
                items[i].TouchEvent -= subscribeAction;
                // Disabling every node after the choice blocks further taps until the next
                // WaitForUserInput call enables them again.
                items[i].Disabled = true;
            }
        }
    }
}
