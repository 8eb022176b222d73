// Stand-in written from the program's callers: ReelsEngine.SymbolEnumerator is used here but not held by this program.

namespace ReelsEngine
{
    public partial class SymbolEnumerator : global::ReelsEngine.IIconEnumerator
    {
        public SymbolEnumerator() { }
        public virtual dynamic CorrectFunction { get; set; }
        public virtual dynamic EnumerationCache { get; set; }
        public virtual int GetNext(int reelIndex, uint enumerationIndex) => default;
        public virtual int LineCount { get; set; }
        protected virtual void MapWinSymbols(int symbolReels) { }
        public virtual uint[][] MappedTopCorrectionIndex { get; set; }
        public virtual uint[][] MappedWinIndex { get; set; }
        public virtual int[][] SpinedReels { get; set; }
        public SymbolEnumerator(int reelCount, int lineCount, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.Symbol> symbols, global::System.Func<int, int> correctFunction, dynamic useReelGenerationRules) { }
        public SymbolEnumerator(int slotColumns, int slotRows, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.Symbol> symbols, global::System.Func<int, int> correctFunction, int[][] additionalIconsWithReelsWeight = null, bool isColumnWiseIconAssignment = true) { }
        /// <summary>370's form (by name): how an enumeration index picks its symbol and whether the pick is weighted (stored
        /// only: nothing here reads them).</summary>
        public SymbolEnumerator(int slotColumns, int slotRows, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.Symbol> symbols, global::System.Func<int, int> correctFunction, bool pickWeightedRandom, global::System.Func<int, uint, int> indexDeterminant)
        {
            IndexDeterminant = indexDeterminant;
            PickWeightedRandom = pickWeightedRandom;
        }

        public global::System.Func<int, uint, int> IndexDeterminant { get; }
        public bool PickWeightedRandom { get; }
        public virtual dynamic SymbolPlacementSystem { get; set; }
        public virtual int[][] TopCorrectionTapes { get; set; }
        public virtual int[][] WinTapes { get; set; }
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
