/*
 * Matches the data builder's click-DTO method: spin response plus minigame win response give a
 * click DTO; bet and trigger context arrive through Initialize.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    /// <summary>
    /// Построение дто на основе респонса
    /// </summary>
    public interface IPickerMinigameResponseDataBuilder
    {
        PickerClickMinigameDto CreateDto(SpinResponseEx currentSpinResponse, SpinMiniGameWinResponse miniGameClickResponse);
        void Initialize(IPickerMinigameDataInitializeContext context);
    }
}
