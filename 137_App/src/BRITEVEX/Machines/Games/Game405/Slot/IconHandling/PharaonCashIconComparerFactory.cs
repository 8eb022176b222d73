// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game405.Slot.IconHandling.PharaonCashIconComparerFactory is used here but not held by this program.
// The re-skinned machines hand it the same groups of top-most icons as the group comparer factory beside it, for their cash field.
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;

namespace BRITEVEX.Machines.Games.Game405.Slot.IconHandling
{
    public partial class PharaonCashIconComparerFactory : GroupIconComparerFactory
    {
        public PharaonCashIconComparerFactory(GroupsIconComparerInfo[] iconComparerInfos) : base(iconComparerInfos)
        {
        }
    }
}
