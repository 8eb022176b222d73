// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.ClashPopupFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class ClashPopupFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public ClashPopupFeatureSet() { }
        public ClashPopupFeatureSet(int clashFeatureId, string featureHolderId) { }
    }
}
