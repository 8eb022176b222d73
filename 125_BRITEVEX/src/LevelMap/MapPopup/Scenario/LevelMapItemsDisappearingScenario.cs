/*
 * Hides the visible map items one at a time in level order, 25 ms apart, then reports that they
 * are gone. Start hides the city view unless the map is in its finish state, locks scrolling at
 * the current offset and resets the timers. Update waits while any item has no view. Then it plays
 * hiding on each item in turn, and plays the avatar's hiding when the item is the avatar's current
 * level.
 */
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using System;
using System.Linq;

namespace BRITEVEX.LevelMap.MapPopup.Scenario
{
    public class LevelMapItemsDisappearingScenario : LevelMapScenarioBase
    {
        // ReSharper disable once StyleCop.SA1311
        private const int DelayBetweenItemsMilliseconds = 25;

        private readonly Action _itemsDisappeared;
        
        private LevelMapItemViewModelBase[] _models;

        private int _time;
        private int _stepTime;
        private int _itemIndex;

        public LevelMapItemsDisappearingScenario(LevelMapPopupViewModel model, ILevelMapPopupBehaviourView view, Action itemsDisappeared) 
            : base(model, view)
        {
            _itemsDisappeared = itemsDisappeared;
        }

        protected override void Start()
        {
            if (!Model.IsFinishState)
            {
                View.HideSlotoCity();
            }

            View.IsScrollLocked = true;
            View.SetScrollOffset(Model.ScrollOffset);

            _models = Model.VisibleItems.OrderBy(item => item.Level).ToArray();
            _time = 0;
            _stepTime = 0;
            _itemIndex = 0;
        }

        protected override void Update(int elapsedTime)
        {
            if (_models.Any(item => item.Item == null))
            {
                return;
            }

            // Each pass uses one 25 ms slot. After the last item, one more slot must pass before
            // the callback and Finish run.
            while (_stepTime + DelayBetweenItemsMilliseconds < _time)
            {
                if (_itemIndex == _models.Length)
                {
                    _itemsDisappeared.Invoke();
                    Finish();
                    return;
                }

                _stepTime += DelayBetweenItemsMilliseconds;

                var current = _models[_itemIndex];

                if (current.Level == Model.AvatarModel.CurrentLevel.Level)
                {
                    View.AvatarView.PlayHiding(current.LevelType, current.IsLast);
                }

                // An item that is already invisible still uses its slot but plays no hiding
                // animation.
                if (!current.Item.IsVisible)
                {
                    _itemIndex++;
                    continue;
                }

                current.Item.PlayHiding();
                _itemIndex++;
            }

            _time += elapsedTime;
        }
    }
}
