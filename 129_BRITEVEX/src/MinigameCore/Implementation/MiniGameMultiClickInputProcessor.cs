/*
 * Waits for a tap on one of several item widgets and reports its index, for games where items are
 * picked one at a time. Items are the widgets under the root that match the id pattern, and their
 * list order gives the reported index. On the first round, when no click model exists yet, items
 * flagged inactive in the start model are disabled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Implementation
{
    public class MiniGameMultiClickInputProcessor<TStartModel, TClickModel> : IInputProcessor<TStartModel, TClickModel> where TStartModel : BonusGameStartModel where TClickModel : MiniGameClickModel
    {
        private readonly string _rootObjectId;
        private readonly string _buttonIdPattern;
        private int _selectedItem;
        private IList<WidgetNode> _inputItems;
        /// <summary>
        /// Items and the completion source are fields so the touch handler and the cancellation
        /// callback reach the current wait's state.
        /// </summary>
        private TaskCompletionSource<UserActionResult> _taskCompletionSource;

        public MiniGameMultiClickInputProcessor(string buttonIdPattern = "item_{0}", string rootObjectId = "root")
        {
            _buttonIdPattern = buttonIdPattern;
            _rootObjectId = rootObjectId;
        }

        public async Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, TStartModel startModel, TClickModel clickModel, CancellationToken token)
        {
            _inputItems = resourceProvider.GetObjectById<AbstractNode>(_rootObjectId).GetAllChildByPattern<WidgetNode>(_buttonIdPattern).ToList();

            SubscribeAll();

            if (clickModel == null)
                InitItemsStates(startModel.AllItemsActivityStates);

            _taskCompletionSource = new TaskCompletionSource<UserActionResult>();

            using (token.Register(() => { UnSubscribeAll(); _taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Play)); }))
            {
                return await _taskCompletionSource.Task;
            }
        }

        private void SubscribeAll()
        {
            foreach (var item in _inputItems)
            {
                item.TouchEvent += ItemOnTouchEvent;
            }
        }

        private void InitItemsStates(IReadOnlyList<bool> itemsActivityStates)
        {
            // Flags pair with items by index: states {true, false, true} disable item 1 and leave
            // items 0 and 2 as they are; nothing here re-enables an item.
            for (var i = 0; i < itemsActivityStates.Count; i++)
            {
                if (itemsActivityStates[i])
                    continue;

                if (!_inputItems[i].Disabled)
                    _inputItems[i].Disabled = true;
            }
        }

        private void ItemOnTouchEvent(WidgetNode node, AbstractTouchEvent touchArgs)
        {
            // Only taps count, and disabled items, whether inactive or already picked, are
            // ignored.
            if (!(touchArgs is TapEvent) || node.Disabled)
                return;

            _selectedItem = _inputItems.IndexOf(node);

            // Disabling the picked node keeps it from being chosen again in later rounds.
            node.Disabled = true;

            UnSubscribeAll();

            // TrySetResult lets a cancellation that arrives later leave the finished result
            // untouched.
            _taskCompletionSource.TrySetResult(new UserActionResult(_selectedItem, UserActionType.Play));
        }

        private void UnSubscribeAll()
        {
            foreach (var item in _inputItems)
            {
                item.TouchEvent -= ItemOnTouchEvent;
            }
        }
    }
}
