// The program's own class, written from its callers: the start data of a picker minigame that shows nothing before the
// pick (a plain start dto).
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public class EmptyMinigameStartDataBuilder : IPickerMinigameStartDataBuilder
    {
        public PickerStartMinigameDto CreateDto(SpinResponseEx currentSpinResponse)
        {
            return new PickerStartMinigameDto();
        }

        public void Initialize(IPickerMinigameDataInitializeContext context)
        {
        }
    }
}
