// Stand-in for the reel engine's symbol enumerator (ReelsEngine.SymbolEnumerator): the icon enumerator of reels of
// symbols (tall icons): a reel runs through its symbol strip (the symbol reels it is made with, else the spun reels);
// a reel with no strip shows the icon the machine's correction function gives for the reel. The win tapes come in at the
// indexes mapped for them (MapWinSymbols maps a reel's lines to the indexes after the last one enumerated). The forms
// the machines call it with (bottom correction, weights, column-wise assignment, index determinant, weighted pick, reel
// generation rules) are stored only.
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.Systems;

namespace ReelsEngine
{
    public class SymbolEnumerator : DefaultIconEnumerator, ISymbolPlacementSystemAware
    {
        public SymbolEnumerator(int reelCount, int lineCount, IEnumerable<Symbol> symbols, Func<int, int> correctFunction,
            int[][] symbolReels = null, bool extendedBottomCorrection = false, int[][] additionalIconsWithReelsWeight = null,
            bool isColumnWiseIconAssignment = true, object indexDeterminant = null, bool pickWeightedRandom = false,
            bool useReelGenerationRules = true)
            : base(reelCount, lineCount)
        {
            Symbols = symbols?.ToList() ?? new List<Symbol>();
            CorrectFunction = correctFunction;
            ExtendedBottomCorrection = extendedBottomCorrection;
            AdditionalIconsWithReelsWeight = additionalIconsWithReelsWeight;
            IsColumnWiseIconAssignment = isColumnWiseIconAssignment;
            IndexDeterminant = indexDeterminant;
            PickWeightedRandom = pickWeightedRandom;
            UseReelGenerationRules = useReelGenerationRules;
            EnumerationCache = new uint[reelCount];
            TopCorrectionTapes = new int[reelCount][];
            MappedTopCorrectionIndex = new uint[reelCount][];
            for (var reel = 0; reel < reelCount; reel++)
            {
                TopCorrectionTapes[reel] = new int[lineCount];
                MappedTopCorrectionIndex[reel] = new uint[lineCount];
            }

            if (symbolReels != null)
                SetSpinedReels(symbolReels.Select(r => r?.ToList()).ToList());
        }

        public IReadOnlyList<Symbol> Symbols { get; }

        /// <summary>The icon for a reel that has no strip (by the reel's index).</summary>
        public Func<int, int> CorrectFunction { get; set; }

        public bool ExtendedBottomCorrection { get; }
        public int[][] AdditionalIconsWithReelsWeight { get; }
        public bool IsColumnWiseIconAssignment { get; }
        public object IndexDeterminant { get; }
        public bool PickWeightedRandom { get; }
        public bool UseReelGenerationRules { get; }

        /// <summary>Each reel's last enumeration index asked.</summary>
        public uint[] EnumerationCache { get; set; }

        public uint[][] MappedWinIndex
        {
            get => _mappedWinIndex;
            set => _mappedWinIndex = value;
        }

        public int[][] WinTapes => _winTapes;

        public int[][] TopCorrectionTapes { get; set; }

        public uint[][] MappedTopCorrectionIndex { get; set; }

        public int[][] SpinedReels
        {
            get => GetSpinedReels().Select(r => r.ToArray()).ToArray();
            set => SetSpinedReels(value?.Select(r => r?.ToList()).ToList());
        }

        public SymbolPlacementSystem SymbolPlacementSystem { get; set; } = new SymbolPlacementSystem();

        /// <summary>The win tape's icon where an index is mapped to a line, else the top correction's, else the strip's (or
        /// the correction function's where the index needs correcting).</summary>
        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            EnumerationCache[reelIndex] = enumerationIndex;
            if (GetWinTapeIconLineId(reelIndex, enumerationIndex) >= 0)
                return base.GetNext(reelIndex, enumerationIndex);
            var correction = enumerationIndex == 0 ? -1 : System.Array.IndexOf(MappedTopCorrectionIndex[reelIndex], enumerationIndex);
            if (correction >= 0)
                return TopCorrectionTapes[reelIndex][correction];
            if (IsNeedCorrecting(enumerationIndex, reelIndex))
                return CorrectFunction(reelIndex);
            return base.GetNext(reelIndex, enumerationIndex);
        }

        /// <summary>Whether the index shows the correction function's icon: on a reel with no strip.</summary>
        protected virtual bool IsNeedCorrecting(uint enumerationIndex, int reelIndex) => !HasStrip(reelIndex) && CorrectFunction != null;

        /// <summary>The place on the reel's strip of the index, moved by the offset and shift (0 for a reel with no strip).</summary>
        protected int GetLineIndex(int reelIndex, uint enumerationIndex, int offset, int shift)
        {
            var length = HasStrip(reelIndex) ? SpinedReels[reelIndex].Length : 0;
            if (length == 0)
                return 0;
            var index = ((long)enumerationIndex + offset + shift) % length;
            return (int)(index < 0 ? index + length : index);
        }

        /// <summary>Maps the reel's lines to the indexes right after the last one enumerated, so the win tape comes in next.</summary>
        protected virtual void MapWinSymbols(int symbolReels)
        {
            for (var line = 0; line < LineCount; line++)
                _mappedWinIndex[symbolReels][line] = EnumerationCache[symbolReels] + 1u + (uint)line;
        }

    }
}
