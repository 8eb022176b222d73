// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents.RiseOfTheTigerProgressiveMeterFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game428.Slot.AnimationComponents
{
    public partial class RiseOfTheTigerProgressiveMeterFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
