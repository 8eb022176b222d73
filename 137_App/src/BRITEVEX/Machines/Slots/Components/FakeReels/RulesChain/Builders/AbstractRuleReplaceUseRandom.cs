// The fake reels' random replace rule base (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.AbstractRuleReplaceUseRandom),
// written from its callers (the stack rules of machines 381, 457, 516): a rule drawing its replacing icons with the
// config's random source.
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public abstract class AbstractRuleReplaceUseRandom : AbstractRulesChainHandler<IFakeReelSet>
    {
        protected AbstractRuleReplaceUseRandom(Random random)
        {
            Random = random ?? new Random();
        }

        protected Random Random { get; }

        protected int Draw(IReadOnlyList<int> source) => source[Random.Next(source.Count)];
    }
}
