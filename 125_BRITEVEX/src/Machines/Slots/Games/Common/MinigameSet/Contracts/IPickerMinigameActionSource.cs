/*
 * Builds picker minigame start, click and response animations over a view holder, from the start
 * DTO, the clicked index and the click DTO; it shares its initialize context with the separate
 * builders.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameActionSource
    {
        AbstractIntervalAction BuildStartAnimation(IPickerMinigameViewHolder viewHolder, PickerStartMinigameDto startMinigameDto);
        AbstractIntervalAction BuildClickAnimation(IPickerMinigameViewHolder viewHolder, int selectedItemIndex);
        AbstractIntervalAction BuildResponseAnimation(IPickerMinigameViewHolder viewHolder, PickerClickMinigameDto clickMinigameDto);
        void Initialize(IPickerMinigameActionInitializeContext context);
    }
}
