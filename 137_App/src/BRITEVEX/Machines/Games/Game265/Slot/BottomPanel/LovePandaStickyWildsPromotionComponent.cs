// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaStickyWildsPromotionComponent is used here but not held by this program.
// Machine 265 puts it in the sticky wilds promotion's place, so it is of that kind (internal as its base is).
using BRITEVEX.Machines.Slots.Components.Promotions;

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    internal partial class LovePandaStickyWildsPromotionComponent : global::BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds.StickyWildsPromotionComponent
    {
        public LovePandaStickyWildsPromotionComponent(PromotionsRepositoryComponent repositoryComponent)
            : base(repositoryComponent) { }
    }
}
