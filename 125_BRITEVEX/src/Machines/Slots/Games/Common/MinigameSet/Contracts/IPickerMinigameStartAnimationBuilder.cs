/*
 * Builds the start animation over a view holder from the start DTO; it is initialized with the
 * action context.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameStartAnimationBuilder
    {
        AbstractIntervalAction Build(IPickerMinigameViewHolder viewHolder, PickerStartMinigameDto startMinigameDto);
        void Initialize(IPickerMinigameActionInitializeContext context);
    }
}
