// Machine 480's constants (BRITEVEX.Machines.Games.Game480.CashSquadConstants), held by no file, written from their callers
// (480's slot components and its Slot folder), one class in the machine's namespace, each typed as its callers read it or hand
// it on. What the callers show: twelve engines of 3 rows by 5 reels in four game zones (0 Vegas, 1 Eastern, 2 Pharaon,
// 3 Apollo; zone z's regular field is engine z, its free-spins field engine 4 + z, its coin-grab field engine 8 + z; a respin
// mode is its coin-grab engine, and a free-spins mode here its free-spins engine); a field's icon ids lie in its own block of
// 100; engine 6 (Pharaon's free spins) has its own slot params. No caller shows the machine's icon ids, jackpots, lines,
// sounds, comparers or scenes: each icon id is -1 (no icon), each list, map and name list is empty (but the personal jackpot
// keys, which hold the machine's own entry its coin-grab builder looks up), each field has no lines (as the multi-engine reel
// config gives a field none).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game480.Slot.Icons;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game480
{
    public static class CashSquadConstants
    {
        private const int EnginesCount = 12;

        public static readonly int[] RegularModeGameFields = { 0, 1, 2, 3 };
        public static readonly int[] FreeSpinModeGameFields = { 4, 5, 6, 7 };
        public static readonly int[] CoinGrabModeGameFields = { 8, 9, 10, 11 };
        public const int EasternFsReelEngineId = 5;
        public const int ApolloFsReelEngineId = 7;
        public static readonly int[] VegasFreeSpinModeIds = { 4 };
        public static readonly int[] EasternFreeSpinModeIds = { 5 };
        public static readonly int[] PharaonFreeSpinModeIds = { 6 };
        public static readonly int[] ApolloFreeSpinModeIds = { 7 };
        public static readonly Dictionary<int, int> EngineByFsModeId = FreeSpinModeGameFields.ToDictionary(engine => engine, engine => engine);
        /// <summary>The coin-grab fields pay by their coins (the coin-grab feature), not by lines.</summary>
        public static readonly int[] NoLinesEnginesIndexes = CoinGrabModeGameFields;

        public static readonly SlotParams SlotParams = new SlotParams(3, 5, isMultiEngine: true);
        public static readonly SlotParams PharaonSlotParams = new SlotParams(3, 5, isMultiEngine: true);
        public static readonly WinLinesMapping[] WinLinesMapping = Enumerable.Repeat(new WinLinesMapping(1, 0), EnginesCount).ToArray();
        /// <summary>Each field's icons lie in its block of 100.</summary>
        public const int IconCount = EnginesCount * 100;
        /// <summary>Each field's cells on the whole board (as the sticky icons' positions are filtered by field).</summary>
        public static readonly Dictionary<int, int[]> PositionsByGameFieldId =
            Enumerable.Range(0, EnginesCount).ToDictionary(field => field, field => Enumerable.Range(field * 15, 15).ToArray());
        public static readonly int[] GameFieldsStartPositions = { 0, 5, 0, 5, 0, 5, 0, 5, 0, 5, 0, 5 };
        public static readonly int[] FsActiveReels = { 0, 1, 2, 3, 4 };
        public static readonly List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList =
            Enumerable.Range(0, EnginesCount).Select(field => new GameFieldGeometryModel { GameFieldIndex = field, ReelsAmount = 5 }).ToList();
        public static readonly IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs = new AnticipationBaseTypeConfig[0];
        public static readonly SeriesStopOrderGameFieldsDto[] StopOrderGameFields = new SeriesStopOrderGameFieldsDto[0];

        // Reels modes by name: the regular one, each free-spins field's, each respin mode's; a mode's id is its engine (the reel
        // engine component makes the engines of the default modes plain reel engines, the others per-icon ones).
        public static readonly Dictionary<string, int> DefaultReelsModeIds =
            new[] { ("regular", RegularModeGameFields[0]) }.Concat(FreeSpinModeGameFields.Select(engine => ($"freespins{engine}", engine)))
                .ToDictionary(mode => mode.Item1, mode => mode.Item2);
        public static readonly Dictionary<string, int> IndependentReelsModeIds = CoinGrabModeGameFields.ToDictionary(mode => $"respin{mode}", mode => mode);
        /// <summary>The background's states, each its own index, in the order the callers name them.</summary>
        public static readonly Dictionary<string, int> FreeSpinsElementsStateNames =
            DefaultReelsModeIds.Keys.Concat(IndependentReelsModeIds.Keys).Select((key, index) => (key, index)).ToDictionary(s => s.key, s => s.index);

        // Icons.
        public const int ApolloExpandingWildIcon = -1;
        public const int ApolloExpandedWildIcon = -1;
        public const int VegasRegularWildIconIndex = -1;
        public const int PharaonRegularWildIconIndex = -1;
        public static readonly int[] ApolloHiLowIconIds = new int[0];
        public static readonly int[] EasternHiLowIconIds = new int[0];
        public static readonly int[] BigChipIconsIndexes = new int[0];
        public static readonly int[] BigIconsIndexes = new int[0];
        public static readonly Monosyne.Size BigIconSize = new Monosyne.Size(1, 1);
        public static readonly IIconLocation BigIconPositionInViewReel = new IconLocation(0, 0, 0);
        public static readonly int[] ExpandingWilds = new int[0];
        public static readonly int[] JoiningExpandingWilds = new int[0];
        public static readonly Dictionary<int, int> ExpandingWildFeatureConfig = new Dictionary<int, int>();
        public static readonly JoiningExpandingWildConfig JoiningExpandingWildConfig0 =
            new JoiningExpandingWildConfig { ExpandingWildConfig = new Dictionary<int, int>(), GameFields = new[] { 0 } };
        public static readonly JoiningExpandingWildConfig JoiningExpandingWildConfig2 =
            new JoiningExpandingWildConfig { ExpandingWildConfig = new Dictionary<int, int>(), GameFields = new[] { 2 } };
        public static readonly JoiningExpandingWildConfig[] JoiningExpandingWildFeatureConfigs = { JoiningExpandingWildConfig0, JoiningExpandingWildConfig2 };
        public static readonly RestoredExpandingWildFeatureConfig VegasRestoredExpandingWildFeatureConfig =
            new RestoredExpandingWildFeatureConfig(VegasRegularWildIconIndex, 0, new Dictionary<int, int>());
        public static readonly RestoredExpandingWildFeatureConfig PharaonRestoredExpandingWildFeatureConfig =
            new RestoredExpandingWildFeatureConfig(PharaonRegularWildIconIndex, 2, new Dictionary<int, int>());
        public static readonly double[] EasternFsWildIconProbabilities = new double[0];
        public static readonly int[] EasternFsWildMultipliers = new int[0];
        public static readonly int[] FakeIconsIds = new int[0];
        public static readonly int[] FastCashIconIndexes = new int[0];
        public static readonly int[] FastCashIconRegularIndexes = new int[0];
        public static readonly int[] FastCashIconRespinIndexes = new int[0];
        public static readonly int[][] FastCashIconRespinSourceIndexes = new int[0][];
        public static readonly int[][] FastCashIconFakeReelsChangeTextIndexesPerEngine = Enumerable.Repeat(new int[0], EnginesCount).ToArray();
        public static readonly int[][][] MappingReels = Enumerable.Repeat(new int[0][], EnginesCount).ToArray();
        public static readonly int[] FreezeReelIndexes = new int[0];
        public static readonly int[] IconsOnGeneralWin = new int[0];
        public static readonly int[] SuperStackIconsIndexes = new int[0];
        public static readonly string SuperStackPathPattern = string.Empty;
        public static readonly int[] TallIcons = new int[0];
        public static readonly int[] VegasDimmedIcons = new int[0];
        public static readonly KeyValuePair<int, int>[] IconSoundMapping = new KeyValuePair<int, int>[0];
        public static readonly HideSymbolInfo[] HideSymbolInfoSet = new HideSymbolInfo[0];
        public static readonly GroupsIconComparerInfo[] IconComparerInfo0 = new GroupsIconComparerInfo[0];
        public static readonly GroupsIconComparerInfo[] IconComparerInfo1 = new GroupsIconComparerInfo[0];
        public static readonly GroupsIconComparerInfo[] IconComparerInfo2 = new GroupsIconComparerInfo[0];
        public static readonly GroupsIconComparerInfo[] IconComparerInfo3 = new GroupsIconComparerInfo[0];

        // Jackpots.
        public static readonly int[] JackpotIds = new int[0];
        public static readonly string[] JackpotsNames = new string[0];
        public static readonly string[] GrandJackpotNamesByGameZone = new string[0];
        public static readonly int[] MajorJackpotIconIndexes = new int[0];
        public static readonly Dictionary<int, int> IconIndexFastCashJackpots = new Dictionary<int, int>();
        /// <summary>The coin-grab data builder reads the machine's keys when initialized (the prefix is ours).</summary>
        public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId =
            new Dictionary<int, PersonalJackpotKeysDto> { { 480, new PersonalJackpotKeysDto { JackpotIdPrefix = "CashSquad_" } } };

        public const int DelayForUpdateWinAmountOnAutoSpin = 0;

        // The contexts the cash slot's components share, made of the above.
        public static readonly CashSlotContext CashSquadSlotsContext = new CashSlotContext(FastCashIconIndexes, FastCashIconRegularIndexes,
            FastCashIconRespinIndexes, new int[0], new int[0], new int[0], new int[0][], new int[0], new int[0][], -1,
            Enumerable.Repeat(new int[0], EnginesCount).ToArray(), new double[0], new int[0], DefaultReelsModeIds, IndependentReelsModeIds);
        public static readonly CashSlotBigIconsContext CashSquadBigIconsContext = new CashSlotBigIconsContext(BigIconSize, -1, BigChipIconsIndexes,
            BigIconsIndexes, new int[0], new int[0], new int[0], -1, -1, "CleanSingleIconEvent", BigIconPositionInViewReel, 0);
        public static readonly CashSlotMultiReelActionDataBuilderContext CashSquadMultiReelActionDataBuilderContext =
            new CashSlotMultiReelActionDataBuilderContext(-1, new[] { -1 }, false);
        public static readonly CashSquadReelsModeIdSelector CashSquadReelsModeIdSelector = new CashSquadReelsModeIdSelector(DefaultReelsModeIds, IndependentReelsModeIds);
    }
}
