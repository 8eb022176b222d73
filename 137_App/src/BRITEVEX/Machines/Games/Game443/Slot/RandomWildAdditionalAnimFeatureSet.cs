// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.RandomWildAdditionalAnimFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class RandomWildAdditionalAnimFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public RandomWildAdditionalAnimFeatureSet() { }
        public RandomWildAdditionalAnimFeatureSet(int arg0) { }
    }
}
