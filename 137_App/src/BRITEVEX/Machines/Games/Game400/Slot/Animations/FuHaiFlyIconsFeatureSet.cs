// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiFlyIconsFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiFlyIconsFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
    }
}
