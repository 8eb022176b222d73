/*
 * Builds the click animation for the selected item index over a view holder, and is initialized
 * with the action context.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameClickAnimationBuilder
    {
        AbstractIntervalAction Build(IPickerMinigameViewHolder viewHolder, int selectedItemIndex);
        void Initialize(IPickerMinigameActionInitializeContext context);
    }
}
