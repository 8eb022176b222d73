// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.PutReelsRule is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class PutReelsRule : global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.AbstractRulesChainHandler<global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.IFakeReelSet>
    {
        public PutReelsRule() { }
        public PutReelsRule(string id) { }
    }
}
