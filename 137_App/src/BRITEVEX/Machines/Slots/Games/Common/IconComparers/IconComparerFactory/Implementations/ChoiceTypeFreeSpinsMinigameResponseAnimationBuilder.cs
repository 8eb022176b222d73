// The program's own class, written from its callers: after the pick the choose-your-free-spins picker stays shown for the
// time its machine gives (milliseconds). isDefaultMinigame is stored only.
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public class ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder : IPickerMinigameResponseAnimationBuilder
    {
        private readonly int _timeToShowPopup;
        private readonly bool _isDefaultMinigame;

        public ChoiceTypeFreeSpinsMinigameResponseAnimationBuilder(int timeToShowPopup, bool isDefaultMinigame)
        {
            _timeToShowPopup = timeToShowPopup;
            _isDefaultMinigame = isDefaultMinigame;
        }

        public AbstractIntervalAction Build(IPickerMinigameViewHolder viewHolder, PickerClickMinigameDto clickMinigameDto)
        {
            return new EmptyIntervalAction(_timeToShowPopup);
        }

        public void Initialize(IPickerMinigameActionInitializeContext context)
        {
        }
    }
}
