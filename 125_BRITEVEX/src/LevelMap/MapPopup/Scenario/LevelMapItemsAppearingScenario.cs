/*
 * Reveals the visible map items one at a time in level order, 25 ms apart, once every item's
 * container holds its view. Start sorts the items, resets the timers, turns off automatic item
 * states and locks scrolling. Update releases one item per delay slot that has passed, and plays
 * the avatar's appearing animation on the last displayed level. When all items are out, the next
 * slot restores auto states, unlocks scrolling and finishes.
 */
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using System;
using System.Linq;

namespace BRITEVEX.LevelMap.MapPopup.Scenario
{
    public class LevelMapItemsAppearingScenario : LevelMapScenarioBase
    {
        // ReSharper disable once StyleCop.SA1311
        private const int DelayBetweenItemsMilliseconds = 25;

        private readonly Action _showFinishView;
        
        private LevelMapItemViewModelBase[] _models;

        private int _time;
        private int _stepTime;
        private int _itemIndex;

        public LevelMapItemsAppearingScenario(LevelMapPopupViewModel model, ILevelMapPopupBehaviourView view, Action showFinishView) 
            : base(model, view)
        {
            _showFinishView = showFinishView;
        }

        protected override void Start()
        {
            _models = Model.VisibleItems.OrderBy(item => item.Level).ToArray(); 
            _time = 0;
            _stepTime = 0;
            _itemIndex = 0;
            Model.IsAutoStatesEnabled = false;
            View.IsScrollLocked = true;
        }

        protected override void Update(int elapsedTime)
        {
            if (!IsAllItemsViewsReady)
            {
                return;
            }

            // Catches up on every slot passed since the last frame, so one long frame can reveal
            // several items. The test is strict, so the first item appears only once more than 25
            // ms have passed.
            while (_stepTime + DelayBetweenItemsMilliseconds < _time)
            {
                if (_itemIndex == _models.Length)
                {
                    Model.IsAutoStatesEnabled = true;
                    View.IsScrollLocked = false;
                    Finish();
                    return;
                }

                _stepTime += DelayBetweenItemsMilliseconds;

                AppearingStep();

                _itemIndex++;
            }

            _time += elapsedTime;
        }

        /// <summary>
        /// Update does nothing until every item's container has a child view.
        /// </summary>
        private bool IsAllItemsViewsReady => _models.All(model => model.ItemContainer.HasChildren);

        private void AppearingStep()
        {
            var current = _models[_itemIndex];

            if (current.Level == Model.LastMapDisplayLevel)
            {
                View.AvatarView.PlayAppearing(current.LevelType);
            }

            // The finish view is requested as the final level appears, unless the focus is on the
            // avatar.
            if (current.IsLast && !LevelMapCalculations.IsFocusOnAvatar(Model))
            {
                _showFinishView.Invoke();
            }

            current.Item.PlayAppearing();
        }
    }
}
