/*
 * Icon enumerator that picks the symbol for each reel position. A position mapped to a win tape
 * returns that symbol, a position mapped to a top correction tape returns that symbol, and any
 * other position reads the spun reel strip offset by a per-reel accumulated shift. After the base
 * maps win symbols, MapWinSymbols grows that shift so the strip read skips entries equal to -1,
 * then writes drawable ids for 2 × LineCount positions. Correcting is turned off.
 */
using System;
using System.Collections.Generic;
using ReelsEngine;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Games.Common.IconEnumerators;

namespace BRITEVEX.Machines.Games.Game516.Slot.FakeReels
{
    public class Episodes2IconEnumerator : CleanCorrectionsSymbolEnumerator
    {
        /// <summary>
        /// One shift per reel for five reels; a reel index of 5 or more throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly int[] _accumulationShift = new int[5];
        public Episodes2IconEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, Func<int, int> correctFunction, int[][] symbolReels = null)
            : base(reelCount, lineCount, symbols, correctFunction, symbolReels)
        {
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            // Linear search; the first match wins, and -1 means no win is mapped to this position.
            int winIndex = Array.FindIndex(MappedWinIndex[reelIndex],
                arg => arg == enumerationIndex);

            if (winIndex != -1)
            {
                return WinTapes[reelIndex][winIndex];
            }

            int correctionIndex = Array.FindIndex(MappedTopCorrectionIndex[reelIndex], arg => arg == enumerationIndex);

            if (correctionIndex != -1)
            {
                return TopCorrectionTapes[reelIndex][correctionIndex];
            }

            int index = GetLineIndex(reelIndex, enumerationIndex, 0, _accumulationShift[reelIndex]);
            return SpinedReels[reelIndex][index];
        }

        protected override bool IsNeedCorrecting(uint enumerationIndex, int reelIndex)
        {
            // Always false, so the base never applies corrections from this enumerator.
            return false;
        }

        protected override void MapWinSymbols(int reelIndex)
        {
            base.MapWinSymbols(reelIndex);
            // The shift is added to rather than replaced, so it builds up across calls for the
            // same reel.
            _accumulationShift[reelIndex] += CorrectShift(reelIndex, _accumulationShift[reelIndex], EnumerationCache[reelIndex]);

            for (int i = 0; i < LineCount * 2; i++)
            {
                // Counts backward from the cached index; with a cache of 10 and LineCount 3 it
                // writes positions 10 down to 5.
                var drawableStripEnumIndex = (uint)((int)EnumerationCache[reelIndex] - i);
                var next = GetNext(reelIndex, drawableStripEnumIndex);

                SymbolPlacementSystem.SetDrawableId(next, reelIndex, drawableStripEnumIndex);
            }

        }

        private int CorrectShift(int reelIndex, int shift, uint enumerationIndex)
        {
            int index;
            // The offset from the first mapped win position plus the current shift locates the
            // strip entry to check.
            int shiftForCheck = (int)(enumerationIndex - MappedWinIndex[reelIndex][0]) + shift;
            int correctShift = 0;


            index = GetLineIndex(reelIndex, enumerationIndex, shiftForCheck, 0);
            // Steps forward until the strip entry is not -1. For example, on strip [5, -1, -1, 7]
            // starting at index 1 it returns 2. The strip needs at least one other entry.
            while (SpinedReels[reelIndex][index] == -1)
            {
                correctShift++;
                index = GetLineIndex(reelIndex, enumerationIndex, shiftForCheck, correctShift);
            }
            return correctShift;
        }

        private int GetLineIndex(int reelIndex, uint enumerationIndex, int shiftForCheck, int correctShift)
        {
            // The long sum avoids int overflow, and C# % keeps the dividend's sign. For example,
            // with length 10 and a sum of -3 the result is -3, which becomes 7.
            int index = (int)(((long)enumerationIndex + shiftForCheck + correctShift) % SpinedReels[reelIndex].Length);
            if (index < 0)
            {
                index = SpinedReels[reelIndex].Length + index;
            }
            return index;
        }
    }
}
