// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds.StickyWildsPromotionComparer is used here but not held by this program.
// The promotion's sticky wild is drawn above the other icons; between two icons that both are, or both are not, it it
// does not decide (0), and the next comparer of the composite orders them.
using System.Collections.Generic;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds
{
    public partial class StickyWildsPromotionComparer : IComparer<IconsInfo>
    {
        private readonly int _stickyWildIndex;

        public StickyWildsPromotionComparer(int stickyWildIndex)
        {
            _stickyWildIndex = stickyWildIndex;
        }

        public int Compare(IconsInfo x, IconsInfo y) => (x.Id == _stickyWildIndex).CompareTo(y.Id == _stickyWildIndex);
    }
}
