// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds.StickyWildsPromotionComparer is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds
{
    public partial class StickyWildsPromotionComparer
    {
        public StickyWildsPromotionComparer() { }
        public StickyWildsPromotionComparer(int stickyWildIndex) { }
    }
}
