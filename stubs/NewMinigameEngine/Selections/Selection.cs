// Stand-in for the mini-game engine's pick (NewMinigameEngine.Selections.Selection), written from its callers: the items a
// player may pick in a round; a click on one (a button's click, another widget's touch released on it) gives the pick's
// result (the item's index among them and the item); each wait is for the next pick. The items not picked yet are
// Unselected; Unsubscribe stops listening to the items.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using NewMinigameEngine.Core;

namespace NewMinigameEngine.Selections
{
    public partial class Selection
    {
        private readonly List<ControlNode> _items;
        private readonly List<ControlNode> _selected = new List<ControlNode>();
        private readonly List<Action> _unsubscribe = new List<Action>();
        private TaskCompletionSource<SelectionResult> _result = NewResult();

        public Selection(IEnumerable<ControlNode> items)
        {
            _items = items?.ToList() ?? new List<ControlNode>();
            foreach (var item in _items)
            {
                var picked = item;
                if (item is AbstractButtonNode button)
                {
                    Action onClick = () => Pick(picked);
                    button.Clicked += onClick;
                    _unsubscribe.Add(() => button.Clicked -= onClick);
                }
                else if (item is WidgetNode widget)
                {
                    Action<WidgetNode, AbstractTouchEvent> onTouch = (node, touch) =>
                    {
                        if (touch is UpEvent)
                            Pick(picked);
                    };
                    widget.TouchEvent += onTouch;
                    _unsubscribe.Add(() => widget.TouchEvent -= onTouch);
                }
            }
        }

        /// <summary>The round's pickable items (their buttons).</summary>
        public Selection(IEnumerable<SelectionItem> items)
            : this(items?.Select(item => (ControlNode)item.Item))
        {
        }

        /// <summary>The items not picked yet.</summary>
        public virtual IReadOnlyList<ControlNode> Unselected => _items.Except(_selected).ToList();

        /// <summary>The next pick.</summary>
        public virtual Task<SelectionResult> SelectionResult()
        {
            if (_result.Task.IsCompleted)
                _result = NewResult();
            return _result.Task;
        }

        public virtual void Unsubscribe()
        {
            foreach (var unsubscribe in _unsubscribe)
                unsubscribe();
            _unsubscribe.Clear();
        }

        private void Pick(ControlNode item)
        {
            if (_result.Task.IsCompleted)
                return;
            _selected.Add(item);
            _result.TrySetResult(new SelectionResult { SelectedIndex = _items.IndexOf(item), SelectedObject = item });
        }

        private static TaskCompletionSource<SelectionResult> NewResult() =>
            new TaskCompletionSource<SelectionResult>(TaskCreationOptions.RunContinuationsAsynchronously);
    }
}
