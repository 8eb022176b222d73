// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FakeReelsBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FakeReelsBuilder : global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.IRuleParamsBuilder
    {
        public FakeReelsBuilder() { }
        public FakeReelsBuilder(global::BRITEVEX.Machines.Slots.Games.Common.Commands.Condition.ICondition arg0, dynamic arg1) { }
    }
}
