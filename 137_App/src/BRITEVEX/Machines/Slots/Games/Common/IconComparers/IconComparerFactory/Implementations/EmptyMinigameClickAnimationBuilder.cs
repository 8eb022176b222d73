// The program's own class, written from its callers: a picker minigame whose click plays nothing (an empty action).
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public class EmptyMinigameClickAnimationBuilder : IPickerMinigameClickAnimationBuilder
    {
        public AbstractIntervalAction Build(IPickerMinigameViewHolder viewHolder, int selectedItemIndex)
        {
            return new EmptyIntervalAction(0);
        }

        public void Initialize(IPickerMinigameActionInitializeContext context)
        {
        }
    }
}
