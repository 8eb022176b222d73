// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.ReelsJackpotShowPopupFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class ReelsJackpotShowPopupFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public ReelsJackpotShowPopupFeatureSet() { }
        public ReelsJackpotShowPopupFeatureSet(dynamic progressiveIds) { }
    }
}
