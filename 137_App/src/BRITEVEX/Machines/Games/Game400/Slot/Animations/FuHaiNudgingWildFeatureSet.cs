// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiNudgingWildFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiNudgingWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public FuHaiNudgingWildFeatureSet() { }
        public FuHaiNudgingWildFeatureSet(dynamic nudgingWildIcons) { }
    }
}
