// The program's own class, written from its callers: the choose-your-free-spins picker's start, which plays nothing of its
// own (an empty action).
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public class ChoiceTypeFreeSpinsMinigameStartAnimationBuilder : IPickerMinigameStartAnimationBuilder
    {
        public AbstractIntervalAction Build(IPickerMinigameViewHolder viewHolder, PickerStartMinigameDto startMinigameDto)
        {
            return new EmptyIntervalAction(0);
        }

        public void Initialize(IPickerMinigameActionInitializeContext context)
        {
        }
    }
}
