// The fake reels' composite rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.CompositeRule), written from
// its callers (the machines' rules providers): runs its rules on the reel set in the order given.
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class CompositeRule : AbstractRulesChainHandler<IFakeReelSet>
    {
        private readonly IRulesChainHandler<IFakeReelSet>[] _rules;

        public CompositeRule(params IRulesChainHandler<IFakeReelSet>[] rules)
        {
            _rules = rules;
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            foreach (var rule in _rules)
                rule?.Process(model, data);
        }
    }
}
