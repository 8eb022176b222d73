// The program's reel order rule (BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.InvertedReelsOrderRule),
// written from its name and the IReelsOrderRule it is handed as: each reel's strip in the inverted order.
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public class InvertedReelsOrderRule : IReelsOrderRule
    {
        public List<List<int>> Apply(List<List<int>> source) =>
            source?.Select(reel => Enumerable.Reverse(reel).ToList()).ToList();
    }
}
