// The fake reels' plain reel set builder (BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders.DefaultReelSetBuilder),
// written from its callers: a reel set with one 1x1 plain symbol a strip entry.
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders
{
    public class DefaultReelSetBuilder : IFakeReelSetBuilder
    {
        public IFakeReelSet Build(IReadOnlyList<IReadOnlyList<int>> source) =>
            new FakeReelSet((source ?? new IReadOnlyList<int>[0])
                .Select(strip => (IFakeReel)new FakeReel(strip.Select(id => (ISymbolInfo)new SymbolInfo(id)))));
    }
}
