// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.SimpleProxyBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class SimpleProxyBuilder<T> : IRuleParamsBuilder
    {
        public SimpleProxyBuilder() { }
        public SimpleProxyBuilder(int[] replacingIconsSource) { }
    }
}
