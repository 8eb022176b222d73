// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.AbstractRuleParamsBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class AbstractRuleParamsBuilder
    {
        public virtual object Build(global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.IRuleData source) => default;
    }
}
