// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ReplaceSymbolsWithProbability is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ReplaceSymbolsWithProbability : global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.AbstractRulesChainHandler<global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.IFakeReelSet>
    {
        public ReplaceSymbolsWithProbability() { }
        public ReplaceSymbolsWithProbability(dynamic replaceSymbolMap, int[] reels, global::System.Random random) { }
    }
}
