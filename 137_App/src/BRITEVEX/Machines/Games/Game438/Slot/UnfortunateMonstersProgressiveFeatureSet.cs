// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.UnfortunateMonstersProgressiveFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class UnfortunateMonstersProgressiveFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
