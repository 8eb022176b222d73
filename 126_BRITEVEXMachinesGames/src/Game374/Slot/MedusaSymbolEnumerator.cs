/*
 * Lets a scatter that the base enumeration hides come through as the real scatter icon. After
 * taking the base result, it finds the reel's mapped win index equal to enumerationIndex - 1.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game374.Slot
{
    public class MedusaSymbolEnumerator : SymbolEnumerator
    {
        private readonly int _scatterIcon;

        public MedusaSymbolEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, Func<int, int> correctFunction, int scatterIcon, int[][] symbolReels = null)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels, false)
        {
            _scatterIcon = scatterIcon;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var result = base.GetNext(reelIndex, enumerationIndex);

            // Replace hidden 0 scatter with real scatter
            var hiddenScatterIndex = Array.FindIndex(MappedWinIndex[reelIndex], arg => arg == enumerationIndex - 1);

            // The scatter replaces the base symbol only for a match at position 0 on a win tape
            // starting with scatter. With no match FindIndex gives -1, so the base symbol stays.
            if (hiddenScatterIndex == 0 && WinTapes[reelIndex][hiddenScatterIndex] == _scatterIcon)
            {
                result = _scatterIcon;
            }

            return result;
        }
    }
}
