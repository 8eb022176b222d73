// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconEnumerators.CleanCorrectionsSymbolEnumerator is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconEnumerators
{
    public partial class CleanCorrectionsSymbolEnumerator : global::ReelsEngine.SymbolEnumerator
    {
        public CleanCorrectionsSymbolEnumerator(int reelCount, int lineCount, global::System.Collections.Generic.IEnumerable<global::ReelsEngine.Symbol> symbols, global::System.Func<int, int> correctFunction, int[][] symbolReels) : base(reelCount, lineCount, symbols, correctFunction, false) { }
        public virtual void ClearTopCorrection(int arg0) { }
        public virtual int CorrectFunction(int reelIndex) => default;
        public override int GetNext(int reelIndex, uint enumerationIndex) => default;
        protected virtual bool IsNeedCorrecting(uint enumerationIndex, int reelIndex) => default;
        public virtual void MapSymbols(int arg0) { }
        protected override void MapWinSymbols(int reelIndex) { }
        public virtual void SetWinTapes(int arg0, int[] winTape) { }
    }
}
