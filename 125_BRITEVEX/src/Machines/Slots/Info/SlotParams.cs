/*
 * Holds a slot's fixed layout and icon settings as readonly fields that a constructor sets once.
 * Three shorter constructors chain into the last one, which copies each given sequence into a new
 * list and fills in defaults. Each shorter constructor then sets its own extra fields, which the
 * other constructors leave at the type default. MultiEngine is a single shared instance with -1
 * rows and -1 columns.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Info
{
    public class SlotParams
    {
        /// <summary>
        /// Through the main constructor, -1 columns also makes MinIconsForRowPopup -1, and the icon
        /// lists get their defaults.
        /// </summary>
        public static readonly SlotParams MultiEngine = new SlotParams(-1, -1, isMultiEngine: true);

        public readonly int SlotRows;
        public readonly int SlotColumns;
        /// <summary>
        /// The main constructor never leaves these five lists null: a missing sequence becomes an
        /// empty list, or a one-element list for bonus and scatter icons.
        /// </summary>
        public readonly List<int> WildIcons;
        public readonly List<int> BonusIcons;
        public readonly List<int> ScatterIcons;
        public readonly List<LongIcon> LongIcons;
        public readonly List<Symbol> Symbols;
        public readonly List<int> DoubleIcons;
        public readonly int DubleIdOffset;
        public readonly int WildSize;
        public readonly bool IsWide;
        /// <summary>
        /// When -1 is passed or left as the default, this takes the column count.
        /// </summary>
        public readonly int MinIconsForRowPopup;
        public readonly bool IsMultiEngine;
        public readonly bool DisableJackpot;
        public readonly bool IsShuffle;

        /// <summary>Per-engine reel offset (Game516's reel config reads it; no machine sets it, so it stays null).</summary>
        public CustomizeOffset CustomizeOffset { get; }

        /// <summary>Top margin above the reels (Game516's reel config reads it; no machine sets it, so it stays 0).</summary>
        public float ReelTopMargin { get; }

        // The parameters below come from the machines' other ways of writing their slot params (438, 477, 487, 491, 502, 504).
        // Stored only: no file reads them.
        public readonly List<int> SpecialIconsWithSounds;
        public readonly List<int> SupportedIcons;
        public readonly List<int> JoinedIcons;
        public readonly bool RespinOneIconAnimationEnabled;
        public readonly Dictionary<int, int[]> AlternativeRegularIdsPerEngine;
        public readonly Dictionary<int, int[]> AlternativeRespinIdsPerEngine;
        /// <summary>
        /// Only the reels/lines constructor gives this field a default, 0; the other constructors
        /// never set it.
        /// </summary>
        public readonly int LockedReelEngineIndex;
        public readonly int FirstReelIndex;
        /// <summary>
        /// The reels/lines constructor defaults this to -1 and ChipSpeedSlow to 1, while the other
        /// constructors leave both at 0.
        /// </summary>
        public readonly int UsableReelEnginesCount;
        public readonly bool UseWinlineMappingForNonWinningLines;
        public readonly bool SkipCalulationIfOnlyFakeIconsPresent;
        public readonly bool HasDefaultStateAfterSpin;
        public readonly int[] ExpandableWildPositionsEnd;
        public readonly int[] ExpandableWildPositionsAnim;
        public readonly int RoundBestOut;
        public readonly float ChipSpeedSlow;
        public readonly float ChipSpeedFast;
        public readonly bool EnableReducingSpinTime;
        public readonly bool IsShowinigAllPaylines;
        public readonly List<int> Size0SecondIndexes;
        public readonly List<int> Size1SecondIndexes;
        public readonly bool ReelsEngineIsLocked;
        /// <summary>
        /// Only the constructor that takes reelsEngineIsLocked sets this and the fields below.
        /// There PermittedSpinMode defaults to 1 and MaxSpins to -1, while the other constructors
        /// leave both at 0.
        /// </summary>
        public readonly object AutoNextOptions;
        public readonly long[] PossibleBets;
        public readonly int DefaultBetIndex;
        public readonly int PermittedSpinMode;
        public readonly int MaxSpins;
        public readonly bool IsFreeSpinsMode;
        public readonly bool AutoSpinRemovalAllowed;

        /// <summary>
        /// The slot params by rows (reelsCount: the reel height) and columns (linesCount), as 487 and 504 write them.
        /// longIcons and symbols come without defaults, so the calls of the first form never reach this one.
        /// </summary>
        public SlotParams(int reelsCount, int linesCount, IEnumerable<LongIcon> longIcons, IEnumerable<Symbol> symbols, bool respinOneIconAnimationEnabled = false, IEnumerable<int> wildIconIds = null, IEnumerable<int> bonusIconIds = null, IEnumerable<int> supportedIcons = null, IEnumerable<int> joinedIcons = null, Dictionary<int, int[]> alternativeRegularIdsPerEngine = null, Dictionary<int, int[]> alternativeRespinIdsPerEngine = null, int lockedReelEngineIndex = 0, int firstReelIndex = 0, int usableReelEnginesCount = -1, bool useWinlineMappingForNonWinningLines = false, bool skipCalulationIfOnlyFakeIconsPresent = false, bool hasDefaultStateAfterSpin = false, int[] expandableWildPositionsEnd = null, int[] expandableWildPositionsAnim = null, int roundBestOut = 0, float chipSpeedSlow = 1, float chipSpeedFast = -1, bool enableReducingSpinTime = false, bool isShowinigAllPaylines = false)
            : this(reelsCount, linesCount, wildIcons: wildIconIds, longIcons: longIcons, symbols: symbols, bonusIcons: bonusIconIds)
        {
            // Runs after the chained constructor, which has already set rows, columns, wilds, long
            // icons, symbols and bonus icons. Scatter icons get the one-element default, and
            // MinIconsForRowPopup becomes linesCount. Null sequences stay null here; other
            // sequences are copied.
            SupportedIcons = supportedIcons?.ToList();
            JoinedIcons = joinedIcons?.ToList();
            RespinOneIconAnimationEnabled = respinOneIconAnimationEnabled;
            // The dictionaries keep the caller's instances; unlike the sequences above, they are
            // not copied.
            AlternativeRegularIdsPerEngine = alternativeRegularIdsPerEngine;
            AlternativeRespinIdsPerEngine = alternativeRespinIdsPerEngine;
            LockedReelEngineIndex = lockedReelEngineIndex;
            FirstReelIndex = firstReelIndex;
            UsableReelEnginesCount = usableReelEnginesCount;
            UseWinlineMappingForNonWinningLines = useWinlineMappingForNonWinningLines;
            SkipCalulationIfOnlyFakeIconsPresent = skipCalulationIfOnlyFakeIconsPresent;
            HasDefaultStateAfterSpin = hasDefaultStateAfterSpin;
            // The arrays likewise keep the caller's instances.
            ExpandableWildPositionsEnd = expandableWildPositionsEnd;
            ExpandableWildPositionsAnim = expandableWildPositionsAnim;
            RoundBestOut = roundBestOut;
            ChipSpeedSlow = chipSpeedSlow;
            ChipSpeedFast = chipSpeedFast;
            EnableReducingSpinTime = enableReducingSpinTime;
            IsShowinigAllPaylines = isShowinigAllPaylines;
        }

        /// <summary>The slot params by rows, reels shown, wilds and scatters, as 491 writes them.</summary>
        public SlotParams(int numberOfRows, int numberOfReelsToRender, IEnumerable<int> wildIconsIds, IEnumerable<int> scatterIconsIds)
            : this(numberOfRows, numberOfReelsToRender, wildIcons: wildIconsIds, scatterIcons: scatterIconsIds)
        {
        }

        /// <summary>
        /// The slot params by rows, reels, wilds and scatters with the engine's spin settings, as 477 writes them.
        /// reelsEngineIsLocked comes without a default, so the calls of the first form never reach this one.
        /// </summary>
        public SlotParams(int numOfRows, int numOfReels, IEnumerable<int> wildIconIds, IEnumerable<int> scatterIconIds, bool reelsEngineIsLocked, object autoNextOptions = null, long[] possibleBets = null, int defaultBetIndex = 0, int permittedSpinMode = 1, int maxSpins = -1, bool isFreeSpinsMode = false, bool autoSpinRemovalAllowed = false)
            : this(numOfRows, numOfReels, wildIcons: wildIconIds, scatterIcons: scatterIconIds)
        {
            // Runs after the chained constructor, which has set rows, columns, wilds and scatters.
            // Bonus icons get the one-element default.
            ReelsEngineIsLocked = reelsEngineIsLocked;
            AutoNextOptions = autoNextOptions;
            PossibleBets = possibleBets;
            DefaultBetIndex = defaultBetIndex;
            PermittedSpinMode = permittedSpinMode;
            MaxSpins = maxSpins;
            IsFreeSpinsMode = isFreeSpinsMode;
            AutoSpinRemovalAllowed = autoSpinRemovalAllowed;
        }

        /// <summary>
        /// Every other constructor chains here first. ToList copies each sequence, so later changes
        /// to the caller's collection do not show up in these lists.
        /// </summary>
        public SlotParams(int rows, int columns, IEnumerable<int> wildIcons = null, IEnumerable<int> scatterIcons = null, IEnumerable<LongIcon> longIcons = null, IEnumerable<Symbol> symbols = null, bool isWide = false, IEnumerable<int> bonusIcons = null, IEnumerable<int> doubleIcons = null, int dubleIdOffset = 0, int wildSize = 1, int minIconsForRowPopup = -1, bool isMultiEngine = false, bool disableJackpot = false, bool isShuffle = false, IEnumerable<int> specialIconsWithSounds = null, IEnumerable<int> size0SecondIndexes = null, IEnumerable<int> size1SecondIndexes = null)
        {
            SlotRows = rows;
            SlotColumns = columns;
            WildIcons = wildIcons == null ? new List<int>() : wildIcons.ToList();
            // The defaults are one-element lists, holding 0 for bonus icons and 1 for scatter
            // icons, not empty lists. Passing an empty sequence gives an empty list.
            BonusIcons = bonusIcons == null ? new List<int>() { 0 } : bonusIcons.ToList();
            ScatterIcons = scatterIcons == null ? new List<int> { 1 } : scatterIcons.ToList();
            LongIcons = longIcons == null ? new List<LongIcon>() : longIcons.ToList();
            Symbols = symbols == null ? new List<Symbol>() : symbols.ToList();
            IsWide = isWide;
            DoubleIcons = doubleIcons == null ? new List<int>() : doubleIcons.ToList();
            DubleIdOffset = dubleIdOffset;
            WildSize = wildSize;
            // Example: 5 columns with no argument give 5. Any value other than -1, including 0, is
            // kept as given.
            MinIconsForRowPopup = minIconsForRowPopup == -1 ? columns : minIconsForRowPopup;
            IsMultiEngine = isMultiEngine;
            DisableJackpot = disableJackpot;
            IsShuffle = isShuffle;
            // Unlike the lists above, these three stay null when not given.
            SpecialIconsWithSounds = specialIconsWithSounds?.ToList();
            Size0SecondIndexes = size0SecondIndexes?.ToList();
            Size1SecondIndexes = size1SecondIndexes?.ToList();
        }
    }
}
