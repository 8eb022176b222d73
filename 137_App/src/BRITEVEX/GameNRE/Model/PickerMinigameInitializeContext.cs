// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.PickerMinigameInitializeContext is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class PickerMinigameInitializeContext
    {
        public PickerMinigameInitializeContext() { }
        public PickerMinigameInitializeContext(global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet, global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] featuresTriggers, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher eventDispatcher, global::BRITEVEX.Machines.Slots.Components.Promotions.IPromotionEnabledProvider promotionEnabledProvider) { }
    }
}
