// The fake reels' reel set builder (BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders.IFakeReelSetBuilder), written
// from its callers (the fake-reels configs hand one; the fake reels provider builds each mode's set with it): a reel set of
// symbols from the reel strips of a mode.
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders
{
    public interface IFakeReelSetBuilder : IBuilder<IFakeReelSet, IReadOnlyList<IReadOnlyList<int>>>
    {
    }
}
