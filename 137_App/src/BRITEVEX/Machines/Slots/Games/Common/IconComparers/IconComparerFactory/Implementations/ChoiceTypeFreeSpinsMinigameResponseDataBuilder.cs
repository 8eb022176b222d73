// The program's own class, written from its callers: the pick's data of the choose-your-free-spins picker (a plain click dto;
// the free spins chosen come to the slot in the spin response).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public class ChoiceTypeFreeSpinsMinigameResponseDataBuilder : IPickerMinigameResponseDataBuilder
    {
        public PickerClickMinigameDto CreateDto(SpinResponseEx currentSpinResponse, SpinMiniGameWinResponse miniGameClickResponse)
        {
            return new PickerClickMinigameDto();
        }

        public void Initialize(IPickerMinigameDataInitializeContext context)
        {
        }
    }
}
