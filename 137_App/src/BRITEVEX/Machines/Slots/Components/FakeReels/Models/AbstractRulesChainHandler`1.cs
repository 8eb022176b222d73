// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Models.AbstractRulesChainHandler is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public partial class AbstractRulesChainHandler<T> : global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.IRulesChainHandler<T>
    {
        public virtual void Process(T model, global::BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto.IRuleData data) { }
    }
}
