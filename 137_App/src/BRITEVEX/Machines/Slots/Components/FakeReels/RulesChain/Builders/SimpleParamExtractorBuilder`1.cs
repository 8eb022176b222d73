// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.SimpleParamExtractorBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class SimpleParamExtractorBuilder<T> : IRuleParamsBuilder
    {
        public SimpleParamExtractorBuilder() { }
        public SimpleParamExtractorBuilder(string currentResponseKey) { }
    }
}
