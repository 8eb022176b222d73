// The fake reels' plain rule chain builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.DefaultRulesChainBuilder),
// written from its callers: the rules run one after another on the reel set.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public class DefaultRulesChainBuilder : IRulesChainBuilder
    {
        public IRulesChainHandler<IFakeReelSet> Build(IEnumerable<IRulesChainHandler<IFakeReelSet>> rules) =>
            new CompositeRule(rules.ToArray());
    }
}
