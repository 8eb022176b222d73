/*
 * Exposes two per-reel operations of SymbolEnumerator: remapping one reel's win symbols, and
 * resetting that reel's top-correction entry on every line to one less than the reel's
 * EnumerationCache value.
 */
using ReelsEngine;

using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class NudgingSymbolEnumerator : SymbolEnumerator
    {
        public NudgingSymbolEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null) : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
        }

        public void MapSymbols(int reel)
        {
            MapWinSymbols(reel);
        }

        public void ClearTopCorrection(int reel)
        {
            for (int i = 0; i < LineCount; ++i)
                MappedTopCorrectionIndex[reel][i] = EnumerationCache[reel] - 1u;
        }
    }
}
