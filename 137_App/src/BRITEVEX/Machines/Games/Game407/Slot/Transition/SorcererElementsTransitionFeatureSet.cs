// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.Transition.SorcererElementsTransitionFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Slot.Transition
{
    public partial class SorcererElementsTransitionFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
