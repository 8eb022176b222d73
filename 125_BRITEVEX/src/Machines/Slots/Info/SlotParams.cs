using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Info
{
    public class SlotParams
    {
        /// <summary>
        /// Shared preset with -1 rows and columns; MinIconsForRowPopup also becomes -1 because it
        /// falls back to columns.
        /// </summary>
        public static readonly SlotParams MultiEngine = new SlotParams(-1, -1, isMultiEngine: true);

        public readonly int SlotRows;
        public readonly int SlotColumns;
        public readonly List<int> WildIcons;
        public readonly List<int> BonusIcons;
        public readonly List<int> ScatterIcons;
        public readonly List<LongIcon> LongIcons;
        public readonly List<Symbol> Symbols;
        public readonly List<int> DoubleIcons;
        public readonly int DubleIdOffset;
        public readonly int WildSize;
        public readonly bool IsWide;
        public readonly int MinIconsForRowPopup;
        public readonly bool IsMultiEngine;
        public readonly bool DisableJackpot;
        public readonly bool IsShuffle;

        public SlotParams(int rows, int columns, IEnumerable<int> wildIcons = null, IEnumerable<int> scatterIcons = null, IEnumerable<LongIcon> longIcons = null, IEnumerable<Symbol> symbols = null, bool isWide = false, IEnumerable<int> bonusIcons = null, IEnumerable<int> doubleIcons = null, int dubleIdOffset = 0, int wildSize = 1, int minIconsForRowPopup = -1, bool isMultiEngine = false, bool disableJackpot = false, bool isShuffle = false)
        {
            SlotRows = rows;
            SlotColumns = columns;
            WildIcons = wildIcons == null ? new List<int>() : wildIcons.ToList();
            // Default bonus list is the single id 0 and default scatter list the single id 1,
            // unlike the empty defaults for the other lists.
            BonusIcons = bonusIcons == null ? new List<int>() { 0 } : bonusIcons.ToList();
            ScatterIcons = scatterIcons == null ? new List<int> { 1 } : scatterIcons.ToList();
            LongIcons = longIcons == null ? new List<LongIcon>() : longIcons.ToList();
            Symbols = symbols == null ? new List<Symbol>() : symbols.ToList();
            IsWide = isWide;
            DoubleIcons = doubleIcons == null ? new List<int>() : doubleIcons.ToList();
            DubleIdOffset = dubleIdOffset;
            WildSize = wildSize;
            // -1 means use the column count, e.g. 5 columns give a row popup from 5 icons.
            MinIconsForRowPopup = minIconsForRowPopup == -1 ? columns : minIconsForRowPopup;
            IsMultiEngine = isMultiEngine;
            DisableJackpot = disableJackpot;
            IsShuffle = isShuffle;
        }
    }
}
