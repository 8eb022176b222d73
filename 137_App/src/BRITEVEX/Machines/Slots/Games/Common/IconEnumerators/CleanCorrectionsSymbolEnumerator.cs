// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconEnumerators.CleanCorrectionsSymbolEnumerator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconEnumerators
{
    public partial class CleanCorrectionsSymbolEnumerator
    {
        public CleanCorrectionsSymbolEnumerator() { }
        public CleanCorrectionsSymbolEnumerator(int reelCount, int lineCount, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.Symbol> symbols, global::System.Func<int, int> correctFunction, int[][] symbolReels) { }
        public virtual void ClearTopCorrection(int arg0) { }
        public virtual int CorrectFunction(int reelIndex) => default;
        public virtual dynamic EnumerationCache { get; set; }
        public virtual int GetNext(int reelIndex, uint enumerationIndex) => default;
        protected virtual bool IsNeedCorrecting(uint enumerationIndex, int reelIndex) => default;
        public virtual int LineCount { get; set; }
        public virtual void MapSymbols(int arg0) { }
        protected virtual void MapWinSymbols(int reelIndex) { }
        public virtual dynamic MappedTopCorrectionIndex { get; set; }
        public virtual uint[][] MappedWinIndex { get; set; }
        public virtual void SetWinTapes(int arg0, int[] winTape) { }
        public virtual dynamic SpinedReels { get; set; }
        public virtual dynamic TopCorrectionTapes { get; set; }
        public virtual dynamic WinTapes { get; set; }
    }
}
