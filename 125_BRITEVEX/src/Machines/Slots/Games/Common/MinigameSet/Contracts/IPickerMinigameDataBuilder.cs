/*
 * Creates a start DTO from a spin response and a click DTO from a spin response plus minigame win
 * response; it is initialized with bet and trigger context.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;
namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameDataBuilder
    {
        PickerStartMinigameDto CreateStartDto( SpinResponseEx currentSpinResponse);
        PickerClickMinigameDto CreateClickDto( SpinResponseEx currentSpinResponse, SpinMiniGameWinResponse miniGameClickResponse);
        void Initialize(IPickerMinigameDataInitializeContext context);
    }
}
