// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Infra.Base.StickyWildsPromotionComparer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Infra.Base
{
    public partial class StickyWildsPromotionComparer
    {
        public StickyWildsPromotionComparer() { }
        public StickyWildsPromotionComparer(int promoWildIconId) { }
    }
}
