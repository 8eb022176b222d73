// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.SimpleMysteryReplaceByTypeBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class SimpleMysteryReplaceByTypeBuilder : global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.IRuleParamsBuilder
    {
        public SimpleMysteryReplaceByTypeBuilder() { }
        public SimpleMysteryReplaceByTypeBuilder(int[] arg0, int[] mysteryIconReplacingSource, global::System.Random arg2) { }
    }
}
