// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconEnumerators.CleanCorrectionsSymbolEnumerator
// is used here but not held by this program. A symbol enumerator whose top corrections can be cleared (after a switch
// of engines the reel takes new win tapes at once): ClearTopCorrection unmaps the reel's corrections, SetWinTapes and
// MapSymbols put the new tapes in after the last index enumerated.
using System;
using System.Collections.Generic;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.IconEnumerators
{
    public class CleanCorrectionsSymbolEnumerator : SymbolEnumerator
    {
        public CleanCorrectionsSymbolEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, Func<int, int> correctFunction,
            int[][] symbolReels = null)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
        }

        public virtual void ClearTopCorrection(int reel)
        {
            for (var line = 0; line < LineCount; line++)
                MappedTopCorrectionIndex[reel][line] = 0;
        }

        public virtual void MapSymbols(int reel) => MapWinSymbols(reel);

        public virtual void SetWinTapes(int reel, int[] winTape) => base.SetWinTapes(reel, winTape);
    }
}
