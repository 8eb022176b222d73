// Stand-in written from the program's callers: ReelsEngine.DefaultIconEnumerator is used here but not held by this program.

namespace ReelsEngine
{
    public partial class DefaultIconEnumerator : global::ReelsEngine.IIconEnumerator
    {
        public DefaultIconEnumerator() { }
        public DefaultIconEnumerator(int slotColumns, int slotRows) { }
        public virtual int GetNext(int reelIndex, uint enumerationIndex) => default;
        public virtual dynamic _mappedWinIndex { get; set; }
        public virtual int GetInitial(int reelIndex, uint entityEnumerationIndex) => default;
        public virtual global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.IEnumerable<int>> GetSpinedReels() => default;
        public virtual int GetWinTapeIconLineId(int reelId, uint enumId) => default;
        public virtual void SetInitialReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> initialReels) { }
        public virtual void SetMappedWinIndex(int reel, int line, uint enumerationId) { }
        public virtual void SetSpinedReels(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> spinedReels) { }
        public virtual void SetWinIndex(int reel, int line, int winIndex) { }
        public virtual void SetWinTapes(int reel, global::System.Collections.Generic.IEnumerable<int> tapes) { }
    }
}
