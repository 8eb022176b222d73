// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations.JoiningExpandingWildFeatureSet is used here but not held by this program. Its id is the one its callers find it by (the builder finds its sets by id).

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public partial class JoiningExpandingWildFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBaseCore
    {
        public override string Id => global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CashSlotConstants.ExpandingWildFeatureSetId;
        public JoiningExpandingWildFeatureSet() { }
        public JoiningExpandingWildFeatureSet(dynamic expandingWildFeatureConfig, dynamic expandingWilds, bool arg2) { }
        public JoiningExpandingWildFeatureSet(global::System.Collections.Generic.Dictionary<int, int> expandingWildFeatureConfig, int[] joiningExpandingWilds, int[] startingPositions, global::BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.JoiningExpandingWildConfig[] individualExpandingWildConfigs) { }
        public JoiningExpandingWildFeatureSet(dynamic expandingWildFeatureConfig, dynamic expandingWilds, bool arg2, int arg3, dynamic gameFieldsStartPositions, bool arg5) { }
    }
}
