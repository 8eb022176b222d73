/*
 * Builds the animation for a click response over a view holder from the click DTO; it is
 * initialized with the action context.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameResponseAnimationBuilder
    {
        AbstractIntervalAction Build(IPickerMinigameViewHolder viewHolder, PickerClickMinigameDto clickMinigameDto);
        void Initialize(IPickerMinigameActionInitializeContext context);
    }
}
