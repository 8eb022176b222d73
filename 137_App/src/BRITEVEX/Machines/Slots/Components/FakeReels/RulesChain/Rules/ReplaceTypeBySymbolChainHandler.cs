// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceTypeBySymbolChainHandler is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class ReplaceTypeBySymbolChainHandler : global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.AbstractRulesChainHandler<global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.IFakeReelSet>
    {
        public ReplaceTypeBySymbolChainHandler() { }
        public ReplaceTypeBySymbolChainHandler(string id) { }
    }
}
