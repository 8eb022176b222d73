/*
 * Matches the data builder's start-DTO method: one spin response becomes a start DTO, with bet and
 * trigger context from Initialize.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    /// <summary>
    /// Построение Дто на основе респонса
    /// </summary>
    public interface IPickerMinigameStartDataBuilder
    {
        PickerStartMinigameDto CreateDto(SpinResponseEx currentSpinResponse);
        void Initialize(IPickerMinigameDataInitializeContext context);
    }
}
