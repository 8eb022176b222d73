// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game444.Slot.Transition.MyDearPuppyTransitionFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game444.Slot.Transition
{
    public partial class MyDearPuppyTransitionFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
