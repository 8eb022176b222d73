// The fake reels' reel set (BRITEVEX.Machines.Slots.Components.FakeReels.Models.FakeReelSet), written for the reel set
// builder: the reels a fake reels provider shows and its rules change.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Models
{
    public class FakeReelSet : IFakeReelSet
    {
        private readonly List<IFakeReel> _reels;

        public FakeReelSet(IEnumerable<IFakeReel> reels)
        {
            _reels = reels.ToList();
        }

        public ISymbolInfo this[int reel, int symbol]
        {
            get => _reels[reel][symbol];
            set => _reels[reel][symbol] = value;
        }

        public IFakeReel this[int reel] => _reels[reel];

        public int Count => _reels.Count;

        public IFakeReelSet Copy() => new FakeReelSet(_reels.Select(reel => reel.Copy()));

        public int[][] ToArray() => _reels.Select(reel => reel.ToArray()).ToArray();

        public List<List<int>> ToList() => _reels.Select(reel => reel.ToList()).ToList();

        public IEnumerator<IFakeReel> GetEnumerator() => _reels.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
