// The fake reels' rule parameter builder base (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.AbstractRuleParamsBuilder),
// written from its subclass (machine 503's mystery replace builder): a builder with its Build left to the machine.
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public abstract class AbstractRuleParamsBuilder : IRuleParamsBuilder
    {
        public abstract object Build(IRuleData source);
    }
}
