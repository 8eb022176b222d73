// The fake reels' rule base (BRITEVEX.Machines.Slots.Components.FakeReels.Models.AbstractRulesChainHandler<T>), written from
// its callers (125's config builder makes rules of it; the rules providers add them): one step of the rule chain; a rule
// that changes nothing keeps this Process.
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public partial class AbstractRulesChainHandler<T> : IRulesChainHandler<T>
    {
        public virtual void Process(T model, IRuleData data) { }
    }
}
