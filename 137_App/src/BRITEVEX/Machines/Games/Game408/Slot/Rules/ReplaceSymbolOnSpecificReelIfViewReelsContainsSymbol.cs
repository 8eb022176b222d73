// Stand-in: the fake-reels rule BRITEVEX.Machines.Games.Game408.Slot.Rules.ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol (the 408 family's,
// used by machine 478) is not in the tree, and its caller shows only what it is built with (the symbols mapped to their replacement lists,
// the replacement source, the reels it acts on, the random source); as its sibling rule ReplaceSymbolOnReelIfViewReelsContainsSymbol, it
// keeps the rule base's Process (it changes nothing); what it is given is stored only.
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Games.Game408.Slot.Rules
{
    public class ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol : AbstractRulesChainHandler<IFakeReelSet>
    {
        public ReplaceSymbolOnSpecificReelIfViewReelsContainsSymbol(Dictionary<int, IReadOnlyList<int>> idsMap, IReadOnlyList<int> iconReplaceSource,
            IReadOnlyList<int> reelIndexes, Random random)
        {
            IdsMap = idsMap;
            IconReplaceSource = iconReplaceSource;
            ReelIndexes = reelIndexes;
            Random = random;
        }

        public Dictionary<int, IReadOnlyList<int>> IdsMap { get; }

        public IReadOnlyList<int> IconReplaceSource { get; }

        public IReadOnlyList<int> ReelIndexes { get; }

        public Random Random { get; }
    }
}
