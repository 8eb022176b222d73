// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents.RubyTreasureProgressiveFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents
{
    public partial class RubyTreasureProgressiveFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
    }
}
