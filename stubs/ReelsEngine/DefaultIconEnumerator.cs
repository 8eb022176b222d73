// Stand-in written from the program's callers: ReelsEngine.DefaultIconEnumerator is used here but not held by this program.

namespace ReelsEngine
{
    public partial class DefaultIconEnumerator : global::ReelsEngine.IIconEnumerator
    {
        public DefaultIconEnumerator() { }
        private readonly int _slotRows;

        public DefaultIconEnumerator(int slotColumns, int slotRows)
        {
            _slotRows = slotRows;
            _mappedWinIndex = new uint[slotColumns][];
        }
        public virtual int GetNext(int reelIndex, uint enumerationIndex) => default;
        /// <summary>Each reel's win cells: the enumeration id mapped to each line (null for a reel with none mapped).</summary>
        public virtual uint[][] _mappedWinIndex { get; set; } = new uint[0][];
        public virtual int GetInitial(int reelIndex, uint entityEnumerationIndex) => default;
        public virtual global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<int>> GetSpinedReels() => default;
        public virtual int GetWinTapeIconLineId(int reelId, uint enumId) => default;
        public virtual void SetInitialReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> initialReels) { }
        public virtual void SetMappedWinIndex(int reel, int line, uint enumerationId)
        {
            if (reel < 0 || reel >= _mappedWinIndex.Length || line < 0 || line >= _slotRows)
                return;
            (_mappedWinIndex[reel] ?? (_mappedWinIndex[reel] = new uint[_slotRows]))[line] = enumerationId;
        }
        public virtual void SetSpinedReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> spinedReels) { }
        public virtual void SetWinIndex(int reel, int line, int winIndex) { }
        public virtual void SetWinTapes(int reel, global::System.Collections.Generic.IEnumerable<int> tapes) { }
    }
}
