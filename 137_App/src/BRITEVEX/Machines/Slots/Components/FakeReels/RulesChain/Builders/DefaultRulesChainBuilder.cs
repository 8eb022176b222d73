// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.DefaultRulesChainBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class DefaultRulesChainBuilder : global::BRITEVEX.LevelPromo.Client.Api.IRulesChainBuilder
    {
    }
}
