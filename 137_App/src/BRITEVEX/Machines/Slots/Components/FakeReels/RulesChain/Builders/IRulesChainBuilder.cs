// The fake reels' rule chain builder (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.IRulesChainBuilder),
// written from its callers (the fake-reels configs hand one; the fake reels provider runs a mode's rules through it): the
// rules of a mode, in the order they were added, as one handler of the reel set.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public interface IRulesChainBuilder
    {
        IRulesChainHandler<IFakeReelSet> Build(IEnumerable<IRulesChainHandler<IFakeReelSet>> rules);
    }
}
