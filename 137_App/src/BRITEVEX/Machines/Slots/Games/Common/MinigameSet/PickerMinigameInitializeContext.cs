// The program's own class, written from its callers (Game404's bet-range context derives from it): the picker minigame's
// initialize context, holding what the picker component passes.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet
{
    public class PickerMinigameInitializeContext : IPickerMinigameInitializeContext
    {
        public PickerMinigameInitializeContext(ICompositeTotalBet compositeTotalBet, NreFeaturesTrigger[] featuresTriggers,
            ISlotEventDispatcher eventDispatcher, IPromotionEnabledProvider promotionEnabledProvider)
        {
            CompositeTotalBet = compositeTotalBet;
            ConfigTriggers = featuresTriggers;
            EventDispatcher = eventDispatcher;
            PromotionEnabledProvider = promotionEnabledProvider;
        }

        public ICompositeTotalBet CompositeTotalBet { get; }
        public NreFeaturesTrigger[] ConfigTriggers { get; }
        public ISlotEventDispatcher EventDispatcher { get; }
        public IPromotionEnabledProvider PromotionEnabledProvider { get; }
    }
}
