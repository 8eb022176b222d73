// Stand-in for the reel engine's icon enumerator (ReelsEngine.DefaultIconEnumerator): the icon each reel shows at each
// enumeration index as it spins. At first a reel shows its initial icons (then its strip); while spinning it runs
// through its strip (the spun reels); once the braking maps an index to a line (SetMappedWinIndex), that index shows the
// reel's win icon for the line (its win tape: the icons the server's result puts on the reel).
using System.Collections.Generic;
using System.Linq;

namespace ReelsEngine
{
    public class DefaultIconEnumerator : IIconEnumerator
    {
        private readonly List<int>[] _spinedReels;
        private readonly List<int>[] _initialReels;
        /// <summary>Each reel's win icon of each line (-1: none).</summary>
        protected readonly int[][] _winTapes;

        /// <summary>Each reel's enumeration index of each line's win icon (0: none mapped).</summary>
        protected uint[][] _mappedWinIndex;

        public DefaultIconEnumerator(int slotColumns, int slotRows)
        {
            ReelCount = slotColumns;
            LineCount = slotRows;
            _spinedReels = new List<int>[slotColumns];
            _initialReels = new List<int>[slotColumns];
            _winTapes = new int[slotColumns][];
            _mappedWinIndex = new uint[slotColumns][];
            for (var reel = 0; reel < slotColumns; reel++)
            {
                _winTapes[reel] = Enumerable.Repeat(-1, slotRows).ToArray();
                _mappedWinIndex[reel] = new uint[slotRows];
            }
        }

        public int ReelCount { get; }

        public int LineCount { get; }

        public virtual int GetInitial(int reelIndex, uint entityEnumerationIndex)
        {
            var initial = _initialReels[reelIndex];
            return initial != null && entityEnumerationIndex < initial.Count
                ? initial[(int)entityEnumerationIndex]
                : FromStrip(reelIndex, entityEnumerationIndex);
        }

        public virtual int GetNext(int reelIndex, uint enumerationIndex)
        {
            var line = GetWinTapeIconLineId(reelIndex, enumerationIndex);
            if (line >= 0 && _winTapes[reelIndex][line] >= 0)
                return _winTapes[reelIndex][line];
            return FromStrip(reelIndex, enumerationIndex);
        }

        public virtual IEnumerable<IEnumerable<int>> GetSpinedReels() => _spinedReels.Select(r => (IEnumerable<int>)(r ?? new List<int>()));

        /// <summary>The line whose win icon the reel shows at the index; -1 for none.</summary>
        public virtual int GetWinTapeIconLineId(int reelId, uint enumId)
        {
            if (enumId == 0)
                return -1;
            return System.Array.IndexOf(_mappedWinIndex[reelId], enumId);
        }

        public virtual void SetInitialReels(List<List<int>> initialReels)
        {
            for (var reel = 0; reel < ReelCount; reel++)
                _initialReels[reel] = initialReels != null && reel < initialReels.Count ? initialReels[reel] : null;
        }

        public virtual void SetMappedWinIndex(int reel, int line, uint enumerationId) => _mappedWinIndex[reel][line] = enumerationId;

        public virtual void SetSpinedReels(List<List<int>> spinedReels)
        {
            for (var reel = 0; reel < ReelCount; reel++)
                _spinedReels[reel] = spinedReels != null && reel < spinedReels.Count ? spinedReels[reel] : null;
        }

        /// <summary>The reel's win icon for the line.</summary>
        public virtual void SetWinIndex(int reel, int line, int winIndex) => _winTapes[reel][line] = winIndex;

        /// <summary>The reel's win icons, one a line from the top; the mapped indexes are cleared for the new stop.</summary>
        public virtual void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            var icons = tapes?.ToList() ?? new List<int>();
            for (var line = 0; line < LineCount; line++)
            {
                _winTapes[reel][line] = line < icons.Count ? icons[line] : -1;
                _mappedWinIndex[reel][line] = 0;
            }
        }

        /// <summary>The reel's strip icon at the index (0 for a reel with no strip).</summary>
        protected virtual int FromStrip(int reelIndex, uint enumerationIndex)
        {
            var strip = _spinedReels[reelIndex];
            if (strip == null || strip.Count == 0)
                return 0;
            return strip[(int)(enumerationIndex % (uint)strip.Count)];
        }

        /// <summary>Whether the reel has a strip to run through.</summary>
        protected bool HasStrip(int reelIndex) => _spinedReels[reelIndex] != null && _spinedReels[reelIndex].Count > 0;
    }
}
