// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ProbabilitiesConfigurator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ProbabilitiesConfigurator
    {
        public ProbabilitiesConfigurator() { }
        public virtual void Add(int mysteryIconId, global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.DestinationWithProbability[] mysterySymbolsReplaceBaseProbabilities) { }
        public ProbabilitiesConfigurator(dynamic random) { }
    }
}
