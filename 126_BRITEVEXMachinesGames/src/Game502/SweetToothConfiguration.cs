/*
 * Supplies the fixed settings for the Sweet Tooth slot through ISlotComponents502Configuration:
 * grid size, icon id sets, icon replacement tables for regular spins and respins, anticipation and
 * jackpot setup, asset paths, node ids, and topic and event names. Nearly all values are literals.
 * Composite members such as SweetToothSlotsContext, IconIdsPerEngine, IconComparerInfos and
 * ChangeIconIds are assembled by reading the simpler properties, so editing one of those changes
 * every composite built from it on its next read. Several id sets are repeated as separate
 * literals instead of shared, so they must be kept in step by hand. GetCustomSoundConfig is the
 * one method, and it adjusts the default sound action table.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game502.Slot;
using BRITEVEX.Machines.Games.Game502.Slot.Bonus;
using BRITEVEX.Machines.Games.Game502.Slot.Icon;
using BRITEVEX.Machines.Games.Game502.Slot.Jackpot;
using BRITEVEX.Machines.Games.Game502.Slot.PowerUp;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Games.Game502.Slot.Win;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Engines;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PopupRemover.Models;
using BRITEVEX.Machines.Games.Game502.Slot.Target;
using BRITEVEX.Machines.Slots.Components.ProgressiveBar.ProgressiveInfo;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Engines.Granting.Mapping;
using BRITEVEX.PowerUp.API.Contract;
using BRITEVEX.Machines.Slots.Components.PowerUps;
using BRITEVEX.Machines.Slots.Components.Infra.PersonalJackpots;
using BRITEVEX.Machines.Games.Game502.Slot.Coin;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Games.Game502
{
    /// <summary>
    /// Every member but the power-up configuration is an expression-bodied property, so each read builds a new array, list or
    /// dictionary. A caller that changes a returned collection does not change this configuration. The power-up configuration
    /// is one object, since the power-up component sets its game id before publishing it.
    /// </summary>
    public class SweetToothConfiguration : ISlotComponents502Configuration
    {
        /// <summary>
        /// The largest icon id used anywhere in this class is 106, one below this count.
        /// </summary>
        public int MaxIconsCount => 107;
        
        /// <summary>
        /// The 3 and 5 match IconsRows, which lays out three rows of five positions numbered 0 to
        /// 14. The special icon ids repeat SpecialIconsWithSounds and IconsOnGeneralWinLine as
        /// separate literals, so a change to one of the three does not reach the others.
        /// </summary>
        public SlotParams SlotParams => new SlotParams(
            3,
            5,
            specialIconsWithSounds: new[] {103, 104, 105, 106});

        public WinLinesMapping[] WinLinesMapping => new[]
        {
            new WinLinesMapping(1, 5),
            new WinLinesMapping(0, 0)
        };

        /// <summary>
        /// One fake-reels setup, run in MysteryIcon mode. Its rules provider receives the lists
        /// from FakeReelsMysteryIconTarget and FakeReelsMysteryIconSource, read at the moment this
        /// array is built.
        /// </summary>
        public IFakeReelsConfig[] FakeReelsConfig => new IFakeReelsConfig[]
        {
            new FakeReelsConfig(
                new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                new SweetToothRulesConfigProvider(FakeReelsMysteryIconTarget, FakeReelsMysteryIconSource),
                new DefaultReelSetBuilder(),
                new DefaultRulesChainBuilder(),
                ReelsModeType.MysteryIcon,
                new SymbolIconEnumeratorProvider()
            )
        };

        public string FreeSpinsPoupupRepeatWinTextNode => "txt_freeSpins_coins";
        public int FreeSpinsPopupProgressiveFeatureId => 0;
        public int[] SpecialIconsWithSounds => new[] { 103, 104, 105, 106 };
        /// <summary>
        /// These static counter nodes pair with FreeSpinIndicatorAnimLeftNodeId and
        /// FreeSpinIndicatorAnimRightNodeId further down, whose values name the animated
        /// counterparts.
        /// </summary>
        public string FreeSpinsCounterTextLeftNodeId => "numm_fs_static_left";
        public string FreeSpinsCounterTextRightNodeId => "numm_fs_static_right";
        public string SweetToothTopic => "SweetToothFactoryTopic";
        public string SweetToothAverageBetForInfoBoardEvent => "SweetToothAverageBetOnInfoBoard";
        
        /// <summary>
        /// The two pattern values hold a {0} placeholder. Formatting "anim_{0}" with 0 gives
        /// "anim_0", the value of AnimDefaultState, and the asset name equals RepeatWinNode. Adding
        /// the same key twice in this initializer would throw ArgumentException on every read.
        /// </summary>
        public Dictionary<string, string> RepeatWinFeatureData => new Dictionary<string, string>
        {
            { "RepeatWinFeatureAssetName", "repeat_win" },
            { "RepeatWinIndicatorStateNamePattern",  "anim_{0}"},
            { "RepeatWinAmountNamePattern", "txt_repeat_win_{0}"},
            { "WildBellSound", "WildBellSound" }
        };
        public int RepeatWinFeatureId => 0;
        public int RepeatWinMaxIndicators => 2;
        /// <summary>
        /// Target holds id 1 and source holds 103 and 104, both of which are also special icons
        /// with sounds and wild detect ids.
        /// </summary>
        public IReadOnlyList<int> FakeReelsMysteryIconTarget => new List<int>() {1};
        public IReadOnlyList<int> FakeReelsMysteryIconSource => new List<int>() {103, 104};
        /// <summary>
        /// Both ids are also in SilverStickyIconIds and in every FastCash index array.
        /// SilverStickyIconId, 69, belongs to this list and to SilverStickyIconIds.
        /// </summary>
        public List<int> ChipsIdsWithTotalMultipliers => new List<int>() {68, 69};
        public List<int> SilverStickyIconIds => new List<int>() {38, 68, 69};
        public string ProgressiveBarSegmentationId => "PROGRESSIVE_FEATURE_502";
        public string RepeatWinIconsFeatureSetId => "SweetToothRepeatWinIconsAnimationFeatureSetId";
        public string RepeatWinIconsAnimationId => "SweetToothRepeatWinIconsAnimationId";
        public string RepeatWinIconsResourcePath => "slot/popups/repeatWin/scene.object";
        public string FreeSpinIndicatorAnimLeftNodeId => "numm_fs_anim_left";
        public string FreeSpinIndicatorAnimRightNodeId => "numm_fs_anim_right";
        public string AdditionalAnimationPanelId => "free_spin_anim";
        public string WildIconsFeatureSetId => "SweetToothWildIconsFeatureSetId";
        public int[] IconsOnGeneralWinLine => new[] {103, 104, 105, 106};
        /// <summary>
        /// Four message types. The second is repeated as its own literal in
        /// MissionWheelMessageType, so renaming one means renaming both.
        /// </summary>
        public string[] BonusGameMessageTypes => new[]
        {
            "external-games.sweetToothFactoryFinalWheel.created",
            "external-games.sweetToothFactoryMissionSelectorWheel.created",
            "external-games.SweetToothFactoryCoinGrab.created",
            "external-games.SweetToothFactoryLastCoinGrab.created"
        };
        public string MissionWheelMessageType => "external-games.sweetToothFactoryMissionSelectorWheel.created";
        public string InitSweetToothFactoryMainProgress => "initSweetToothFactoryMainProgress";
        public string UpdateSweetToothFactoryMainProgress => "sweetToothFactoryMainProgress";
        public string UpdateSweetToothFactoryMainProgressForSkipMission => "updateSweetToothFactoryMainProgressForSkipMission";
        /// <summary>
        /// PrizeWheelGameId and MissionWheelGameId match the names inside the first two message
        /// types, apart from the case of the first letter.
        /// </summary>
        public string PrizeWheelGameId => "SweetToothFactoryFinalWheel";
        public string MissionWheelGameId => "SweetToothFactoryMissionSelectorWheel";
        public string ExternalBonusGameChannelId => "ExternalBonusGameChannelId";
        public string ChangeEngineForSweetToothEvent => "changeEngineForSweetTooth";
        public string SweetToothCoinValueTopic => "SweetToothCoinValueTopic";
        public string SweetToothCoinValueEvent => "SweetToothCoinValueEvent";
        public string CoinGrabProgressUpdate => "CoinGrabProgressUpdate";
        public string SweetToothShowInfoBoardEvent => "SweetToothShowInfoBoardEvent";
        
        public string RepeatWinNode => "repeat_win";
        public string AnimDefaultState => "anim_0";
        public int SilverStickyIconId => 69;
        /// <summary>
        /// All five FastCash arrays list the same 24 ids, 20 through 41 and then 68 and 69, each
        /// written as its own literal. SweetToothSlotsContext passes them in a different order than
        /// they are declared here, with FastCashIconIndexes first.
        /// </summary>
        public int[] FastCashIconRegularIndexes => new[]
        {
            20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 68, 69,
        };
        public int[] FastCashIconIndexes => new[]
        {
            20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 68, 69,
        };
        public int[] FastCashIconRespinIndexes => new[]
        {
            20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 68, 69,
        };
        public int[] FastCashIconFakeReelsRespinIndexes => new[]
        {
            20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 68, 69,
        };
        public int[] FastCashIconFakeReelsChangeTextIndexes => new[]
        {
            20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 68, 69,
        };
        /// <summary>
        /// Lines up by index with RegularSpinSourceIconReplace. Ids 2 to 9 sit across from 52 to
        /// 59, and 103, 104, 105 and 106 sit across from 51, 68, 38 and 69. Both hold 12 entries,
        /// so inserting in one without the other shifts every later pair.
        /// </summary>
        public int[] RegularSpinTargetIconReplace => new[]
        {
            2, 3, 4, 5, 6, 7, 8, 9, 103, 104, 105, 106,
        };
        
        /// <summary>
        /// Each entry is an array, so one target position could list several source ids; here every
        /// array holds a single id.
        /// </summary>
        public int[][] RegularSpinSourceIconReplace => new[]
        {
            new[] { 52 },
            new[] { 53 },
            new[] { 54 },
            new[] { 55 },
            new[] { 56 },
            new[] { 57 },
            new[] { 58 },
            new[] { 59 },
            new[] { 51 },
            new[] { 68 },
            new[] { 38 },
            new[] { 69 },
        };
        /// <summary>
        /// Lines up by index with ReSpinSourceIconReplace, 23 entries each. Ids 52 to 59 sit across
        /// from 2 to 9, the four 51 entries across from 103, 104, 105 and 106, and 31 to 41 across
        /// from themselves. The WildX comments name the source id in the same row, from
        /// WildX2DetectIconId 103 through WildX3FSDetectIconId 106.
        /// </summary>
        public int[] ReSpinTargetIconReplace => new[]
        {
            52, 53, 54, 55, 56, 57, 58, 59,
            51, // WildX2
            51, // WildX3
            51, // WildX2 FS
            51, // WildX3 FS
            31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41,
        };
        public int[][] ReSpinSourceIconReplace => new[]
        {
            new[] { 2 },
            new[] { 3 },
            new[] { 4 },
            new[] { 5 },
            new[] { 6 },
            new[] { 7 },
            new[] { 8 },
            new[] { 9 },
            new[] { 103 },
            new[] { 104 },
            new[] { 105 },
            new[] { 106 },
            new[] { 31 },
            new[] { 32 },
            new[] { 33 },
            new[] { 34 },
            new[] { 35 },
            new[] { 36 },
            new[] { 37 },
            new[] { 38 },
            new[] { 39 },
            new[] { 40 },
            new[] { 41 },
        };
        public int FakeIconId => 0;
        public int DelayBeforeShowJackpotPopups => 1500;

        /// <summary>
        /// Index 0 is the regular-spin target list and index 1 the respin target list. Both arrays
        /// are rebuilt on each read.
        /// </summary>
        public int[][] IconIdsPerEngine => new[]
        {
            RegularSpinTargetIconReplace,
            ReSpinTargetIconReplace,
        };
        
        /// <summary>
        /// Twelve values rising steadily to 100.0, the same count as RegularSpinTargetIconReplace.
        /// </summary>
        public double[] FakeIconProbabilities => new[]
        {
            43.88d, 69.29d, 81.98d, 89.59d, 94.67d, 97.21d, 98.48d, 99.24d, 99.75d, 99.85d, 99.90d, 100.0d
        };
        
        /// <summary>
        /// The same ids as HighIconsIds followed by LowIconsIds, 2 to 5 then 6 to 9, kept as a
        /// separate literal.
        /// </summary>
        public int[] HiLowIconIds => new int[]
        {
            2, 3, 4, 5, 6, 7, 8, 9
        };
        
        /// <summary>
        /// Arguments are positional, so their order matters: FastCashIconIndexes comes before
        /// FastCashIconRegularIndexes, and each replacement table is passed as target then source.
        /// Swapping two arrays of the same type here still compiles. The last two values come from
        /// CashSlotConstants rather than from this class.
        /// </summary>
        public CashSlotContext SweetToothSlotsContext => new CashSlotContext(
            FastCashIconIndexes,
            FastCashIconRegularIndexes,
            FastCashIconRespinIndexes,
            FastCashIconFakeReelsRespinIndexes,
            FastCashIconFakeReelsChangeTextIndexes,
            RegularSpinTargetIconReplace,
            RegularSpinSourceIconReplace,
            ReSpinTargetIconReplace,
            ReSpinSourceIconReplace,
            FakeIconId,
            IconIdsPerEngine,
            FakeIconProbabilities,
            HiLowIconIds,
            CashSlotConstants.DefaultReelsModeIds,
            CashSlotConstants.IndependentReelsModeIds
        );
        
        /// <summary>
        /// These four detect ids are the 103 to 106 entries used in SpecialIconsWithSounds, in the
        /// replacement tables and in DetectIconsIds. Both replace ids are 69, which is also
        /// SilverStickyIconId.
        /// </summary>
        public int WildX2DetectIconId => 103;
        public int WildX2FSDetectIconId => 105;
        public int WildX3DetectIconId => 104;
        public int WildX3FSDetectIconId => 106;
        public int WildX2ReplaceIconId => 69;
        public int WildX3ReplaceIconId => 69;
        public int MinorJpProgress => 13;
        public int MajorJpProgress => 14;
        public int GrandJpProgress => 15;
        
        /// <summary>
        /// Thirteen groups, all compared with SimpleIconComparer.CompareIconsYandX.
        /// WildX2ReplaceIconId and WildX3ReplaceIconId are both 69, so each of the four wild groups
        /// pairs one detect id with 69, and 69 is also in the first group. Groups built from other
        /// properties are read at build time, so editing LowIconsIds or the coin grab sets changes
        /// them here. new int[1] is a one-element array holding 0, the same id as FakeIconId.
        /// </summary>
        public GroupsIconComparerInfo[] IconComparerInfos => new[]
        {
            new GroupsIconComparerInfo(FastCashIconFakeReelsChangeTextIndexes, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[] { WildX3DetectIconId, WildX3ReplaceIconId }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[] { WildX3FSDetectIconId, WildX3ReplaceIconId }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[] { WildX2DetectIconId, WildX2ReplaceIconId }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[] { WildX2FSDetectIconId, WildX2ReplaceIconId }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[] { 2 }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[] { 1 }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(WildsInCoinGrab, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(HighIconsIdsInCoinGrab, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(LowIconsIdsInCoinGrab, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(HighIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(LowIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new int[1], SimpleIconComparer.CompareIconsYandX), 
        };
        
        public int[] LowIconsIds => new[]
        {
            6, 7, 8, 9
        };
        public int[] HighIconsIds => new[]
        {
            2, 3, 4, 5
        };
        /// <summary>
        /// 51 is also the respin target for every wild source id in ReSpinTargetIconReplace.
        /// </summary>
        public int[] WildsInCoinGrab => new[]
        {
            51
        };
        /// <summary>
        /// The coin grab sets are the plain high and low ids plus 50: 2 to 5 become 52 to 55, and 6
        /// to 9 become 56 to 59. These match the first eight respin targets in
        /// ReSpinTargetIconReplace.
        /// </summary>
        public int[] LowIconsIdsInCoinGrab => new[]
        {
            56, 57, 58, 59
        };
        public int[] HighIconsIdsInCoinGrab => new[]
        {
            52, 53, 54, 55
        };

        /// <summary>
        /// Three states with the values 0, 1 and 2. A duplicate name would make this initializer
        /// throw.
        /// </summary>
        public Dictionary<string, int> FreeSpinsElementsStateNames => new Dictionary<string, int>()
        {
            {"regular", 0},
            {"freespins", 1}, 
            {"respins", 2},
        };
        
        public string WinCoinGrabPopupPath => "slot/popups/coinGrabWin/scene.object";
        public string WelcomeCoinGrabPopupPath => "slot/popups/coinGrabStart/scene.object";
        public string Welcome15ThCoinGrabPopupPath => "slot/popups/coinGrabStart2/scene.object";
        
        /// <summary>
        /// The three machine ids share the short key "stf". The third argument of each is a prefix
        /// that JackpotPanelInfo keys are built from, followed by an index.
        /// </summary>
        public Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId => new Dictionary<int, PersonalJackpotKeysDto>()
        {
            {502, new PersonalJackpotKeysDto("sweetToothFactory", "SweetToothFactory", "sweetToothFactory_", "stf")},
            {11502, new PersonalJackpotKeysDto("sweetToothFactorySlotoQuest", "SweetToothFactorySlotoQuest", "sweetToothFactorySlotoQuest_", "stf")},
            {12502, new PersonalJackpotKeysDto("sweetToothFactorySlotoClub", "SweetToothFactorySlotoClub", "sweetToothFactorySlotoClub_", "stf")}
        };

        /// <summary>
        /// One config per game field. The regular config uses 0 for field, anticipator and
        /// priority, and the respin config uses 1 for each, matching GameFields and
        /// AnticipationGameFieldsGeometryList.
        /// </summary>
        public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs => new[]
        {
            // Regular Game
            new AnticipationBaseTypeConfig
            {
                // The same three ids as SilverStickyIconIds, written again as a literal. The five
                // 5s give one count per reel, for the five reels that ReelsAmount also gives.
                TargetIconIds = new List<int> { 38, 68, 69 },
                PossibleIconsAmountPerReels = new List<int> { 5, 5, 5, 5, 5 },
                Priority = 0,
                GameFieldId = 0,
                AnticipatorId = 0,
                IconsNumForWin = 1,
                IconsMinNumForAnticipation = 1,
            },
            // Respin Game
            new AnticipationBaseTypeConfig
            {
                TargetIconIds = new List<int> { 38, 68, 69 },
                PossibleIconsAmountPerReels = new List<int> { 5, 5, 5, 5, 5 },
                Priority = 1,
                GameFieldId = 1,
                AnticipatorId = 1,
                IconsNumForWin = 1,
                IconsMinNumForAnticipation = 1,
            }
        
        };
        public List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList => new List<GameFieldGeometryModel>
        {
            // Regular Game
            new GameFieldGeometryModel()
            {
                // GameFieldIndex lines up with GameFieldId in AnticipationConfigs for the regular
                // and respin fields.
                GameFieldIndex = 0,
                ReelsAmount = 5
            },
            //Respin 
            new GameFieldGeometryModel()
            {
                GameFieldIndex = 1,
                ReelsAmount = 5
            }
        };

        /// <summary>
        /// Maps a row key to its grid positions: row r holds positions 5r to 5r + 4, so row 2 is 10
        /// to 14.
        /// </summary>
        public Dictionary<int, int[]> IconsRows => new Dictionary<int, int[]>
        {
            {0, new[] {0, 1, 2, 3, 4}},
            {1, new[] {5, 6, 7, 8, 9}},
            {2, new[] {10, 11, 12, 13, 14}}
        };

        /// <summary>
        /// JackpotIds lists these in reverse order (Grand 2, Major 1, Minor 0), and
        /// JackpotAnticipationResourcePaths is keyed by them. Giving two of them the same value
        /// would make that dictionary initializer throw.
        /// </summary>
        public int MinorJackpotId => 0;
        public int MajorJackpotId => 1;
        public int GrandJackpotId => 2;
        
        public string MinorJackpotAnticipationResourcePath => "slot/popups/jackPotAnticipation/minor/scene.object";
        public string MajorJackpotAnticipationResourcePath => "slot/popups/jackPotAnticipation/major/scene.object";
        public string GrandJackpotAnticipationResourcePath => "slot/popups/jackPotAnticipation/grand/scene.object";
        
        public Dictionary<int, string> JackpotAnticipationResourcePaths => new Dictionary<int, string>
        {
            { MinorJackpotId, MinorJackpotAnticipationResourcePath },
            { MajorJackpotId, MajorJackpotAnticipationResourcePath },
            { GrandJackpotId, GrandJackpotAnticipationResourcePath }
        };
        public int MaxJackpotRestoringItems => 2;
        public int MaxMapProgressChipNodes => 28;
        /// <summary>
        /// The order comes out as 103, 104, 105, 106, because WildX3DetectIconId is 104 and
        /// WildX2FSDetectIconId is 105.
        /// </summary>
        public int[] DetectIconsIds => new[]
        {
            WildX2DetectIconId, WildX3DetectIconId, WildX2FSDetectIconId, WildX3FSDetectIconId
        };

        /// <summary>
        /// Four replacements, each turning one detect id into 69, since both replace ids are 69.
        /// The leading 0 is the same for all four.
        /// </summary>
        public IconReplacementBuilderConfiguration[] ChangeIconIds => new[]
        {
            new IconReplacementBuilderConfiguration(0, new List<int> { WildX2DetectIconId }, WildX2ReplaceIconId),
            new IconReplacementBuilderConfiguration(0, new List<int> { WildX2FSDetectIconId }, WildX2ReplaceIconId),
            new IconReplacementBuilderConfiguration(0, new List<int> { WildX3DetectIconId }, WildX3ReplaceIconId),
            new IconReplacementBuilderConfiguration(0, new List<int> { WildX3FSDetectIconId }, WildX3ReplaceIconId),
        };
        public int[] JackpotIds => new[]
        {
            GrandJackpotId, MajorJackpotId, MinorJackpotId
        };
        public int CoinGrabProgression => 29;
        public int MaxChipsNodes => 15;
        public string SweetToothCoinGrabTopic => "SweetToothCoinGrabTopic";
        public string SweetToothCoinGrabEvent => "SweetToothCoinGrabEvent";
        public string CombinationWinAmount => "COMBINATIONWINAMOUNT";
        public string CombinationAmounts => "EXTERNAL_GAME_COMBINATIONWINAMOUNT";
        public string RespinMode => "RespinMode";
        public string SweetToothCoinGrabFinishTopic => "SweetToothCoinGrabFinishTopic";
        public string SweetToothFinishCoinGrabEvent => "SweetToothFinishCoinGrabEvent";
        public string SweetToothStartBonusGameTopic => "SweetToothStartBonusGameTopic";
        public string SweetToothStartBonusGameEvent => "SweetToothStartBonusGameEvent";
        public string SweetToothFactoryCoinGrabAverageBetNotification => "sweetToothFactoryAverageBet";
        public int[] GameFields => new []{0,1};

        public string EndCoinGrabProgressionMessageId => "chips.collecting.update.SweetToothFactory";

        public string CoinGrabInfoBoardPath => "slot/popups/InfoBoard/scene.object";
        
        public string MissionChannelId => "SweetToothMissionAnimationChannelId";
        public string MissionIdKey => "missionId";
        public string SpinLimitKey => "spinLimit";
        public string GoalLimitKey => "goalLimit";
        public string MissionPanelNodeId => "missionPanel";
        public string MissionPanelShowStateId => "show2";
        public string MissionPanelAnimStateId =>"anim2";
        public string MissionPanelStaticStateId => "static2";
        public string MissionSoundNodeId => "mission_sound";
        public int CollectWildsMissionId => 7;
        
        /// <summary>
        /// The initializer runs once per SweetToothConfiguration instance, so two instances hold
        /// separate power-up objects.
        /// </summary>
        public IPowerUpConfiguration PowerUpConfiguration { get; } = new SweetToothPowerUpConfiguration();

        public string PowerUpButtonContainerId => "powerUpContainer";
        public string PowerUpVisibilityContainerId => "powerUp_visibility";
        public string DisposeJackpotPanelEvent => "DisposeSweetToothJackpotPanel";

        /// <summary>
        /// Each key joins a prefix from PersonalJackpotKeysByMachineId with an index from 0 to 3.
        /// It maps to the txt_jackpot node with the same index, for example sweetToothFactory_2 to
        /// txt_jackpot_2. The dispose event name is read from DisposeJackpotPanelEvent.
        /// </summary>
        public IAdditionalPersonalJackpotPanelInfo JackpotPanelInfo =>
            new SweetToothBonusJackpotPanelInfo("RootScene",
                new Dictionary<string, string>()
                {
                    {"sweetToothFactory_0", "txt_jackpot_0"},
                    {"sweetToothFactory_1", "txt_jackpot_1"},
                    {"sweetToothFactory_2", "txt_jackpot_2"},
                    {"sweetToothFactory_3", "txt_jackpot_3"},
                    {"sweetToothFactorySlotoQuest_0", "txt_jackpot_0"},
                    {"sweetToothFactorySlotoQuest_1", "txt_jackpot_1"},
                    {"sweetToothFactorySlotoQuest_2", "txt_jackpot_2"},
                    {"sweetToothFactorySlotoQuest_3", "txt_jackpot_3"},
                },DisposeJackpotPanelEvent);

        public string SweetToothStartPowerUpEvent => "SweetToothStartPowerUpEvent";
        public string SweetToothEndPowerUpEvent => "SweetToothEndPowerUpEvent";
        
        /// <summary>
        /// Starts from the default sound table and swaps in a replacement for two entries. The
        /// ContainsKey guards mean a key missing from the defaults stays missing, since setting
        /// through the indexer alone would add it. The two replacements use equal settings but are
        /// separate objects. The table from CreateDefaultConfig is changed in place and returned.
        /// </summary>
        public Dictionary<string, SoundActionConfig> GetCustomSoundConfig()
        {
            var config = SoundActionConfig.CreateDefaultConfig();
            if (config.ContainsKey("StopActionOnRegularSpin"))
            {
                config["StopActionOnRegularSpin"] = new SoundActionConfig(SoundActionType.ChangeVolume,
                    new SoundActionData(2000, new PlaySoundData(true, 500, false),
                        new ChangeVolumeData(0, 0.5f)));
            }
            if (config.ContainsKey("WinActionOnRegularSpin"))
            {
                config["WinActionOnRegularSpin"] = new SoundActionConfig(SoundActionType.ChangeVolume,
                    new SoundActionData(2000, new PlaySoundData(true, 500, false),
                        new ChangeVolumeData(0, 0.5f)));
            }
            
            return config;
        }
        
    }
}
