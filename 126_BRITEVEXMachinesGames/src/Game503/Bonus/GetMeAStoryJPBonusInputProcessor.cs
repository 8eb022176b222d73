/*
 * Waits for one tap on a pick button of the bonus scene and returns that button's index. Each call
 * collects the item buttons under the main scene and refreshes the list of already-picked indices
 * from the start or click model. It then enables and subscribes only the unpicked buttons and
 * completes on the first up event, or with -1 on cancellation. The picked list is instance state
 * carried across calls, so the first call must pass a null click model to seed it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.Machines.Games.Game503.Bonus.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.Utils.Extensions;

namespace BRITEVEX.Machines.Games.Game503.Bonus
{
    public class GetMeAStoryJPBonusInputProcessor : IInputProcessor<GetMeAStoryJPBonusStartModel, GetMeAStoryJPBonusClickModel>
    {
        /// <summary>
        /// Built from RestoredItems when the click model is null and grown afterwards; a non-null
        /// click model before any null one finds this list still null.
        /// </summary>
        private List<int> _clickedButtons;

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, GetMeAStoryJPBonusStartModel startModel, GetMeAStoryJPBonusClickModel clickModel, CancellationToken token)
        {
            // The array order defines the ids: index i is the value compared with picked ids and
            // returned on a tap.
            var buttons = resourceProvider.GetObjectById<Monosyne.Scene.V3.AbstractNode>(GetMeAStoryJPBonusConstants.MainScene).GetAllChildByPattern<Monosyne.Scene.V3.Widgets.WidgetNode>(GetMeAStoryJPBonusConstants.ItemIdPattern, 0).ToArrayOrSelf();
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            // Declared as null first so the lambda can refer to itself when unsubscribing.
            System.Action<Monosyne.Scene.V3.Widgets.WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction = null;
            subscribeAction = (selectedButton, touchevent) =>
            {
                // Only a release counts; other touch events are ignored.
                if (touchevent is Monosyne.Events.UpEvent)
                {
                    var buttonId = System.Array.IndexOf(buttons, selectedButton);
                    UpdateClickedButtons(startModel, clickModel);

                    // Every button is detached and disabled, not only the tapped one, so no second
                    // tap can arrive before the next call.
                    UnsubscribeButtons(buttons, subscribeAction);
                    // Cancelling after a tap, or a tap after a cancel, keeps the first result.
                    taskCompletionSource.TrySetResult(new UserActionResult(buttonId, UserActionType.InLimits));
                }
            };

            UpdateClickedButtons(startModel, clickModel);
            SubscribeButtons(buttons, subscribeAction);

            // Cancellation releases the buttons the same way and yields -1 instead of an index.
            var cancelRegistration = token.Register(() =>
            {
                UnsubscribeButtons(buttons, subscribeAction);
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.InLimits));
            });
            var resultTask = taskCompletionSource.Task
                .ContinueWith(task =>
                {
                    // Disposes the registration whichever path set the result; task.Result does
                    // not block because the source has already completed.
                    cancelRegistration.Dispose();
                    return task.Result;
                });

            return resultTask;
        }

        /// <summary>
        /// For example, RestoredItems with ids 2 and 5 give [2, 5]; a later click model with
        /// PickedItemsIds [2, 5, 7] adds only 7.
        /// </summary>
        private void UpdateClickedButtons(GetMeAStoryJPBonusStartModel startModel, GetMeAStoryJPBonusClickModel clickModel)
        {
            if (clickModel == null)
            {
                _clickedButtons = new List<int>();
                foreach (var prizeItem in startModel.RestoredItems)
                {
                    _clickedButtons.Add(prizeItem.Id);
                }
            }
            else
            {
                foreach (var clickedId in clickModel.PickedItemsIds)
                {
                    if (!_clickedButtons.Contains(clickedId))
                    {
                        _clickedButtons.Add(clickedId);
                    }
                }
            }
        }

        private void SubscribeButtons(
            Monosyne.Scene.V3.Widgets.WidgetNode[] buttons, 
            System.Action<Monosyne.Scene.V3.Widgets.WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                // Picked buttons get no handler and keep their current Disabled value.
                if (!_clickedButtons.Contains(i))
                {
                    buttons[i].TouchEvent += subscribeAction;
                    buttons[i].Disabled = false;
                }
            }
        }

        private void UnsubscribeButtons(
            Monosyne.Scene.V3.Widgets.WidgetNode[] buttons, 
            System.Action<Monosyne.Scene.V3.Widgets.WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                // Removing a handler that was never added is a no-op for C# events, so unpicked
                // and picked buttons can be treated alike.
                buttons[i].TouchEvent -= subscribeAction;
                buttons[i].Disabled = true;
            }
        }
    }
}
