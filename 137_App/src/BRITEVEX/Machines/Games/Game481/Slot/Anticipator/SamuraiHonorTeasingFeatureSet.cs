// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorTeasingFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorTeasingFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public SamuraiHonorTeasingFeatureSet() { }
        public SamuraiHonorTeasingFeatureSet(dynamic wildIconIds) { }
    }
}
