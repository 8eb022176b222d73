/*
 * Holds the fixed settings for game 518: resource paths, the node and set ids the precog feature
 * uses, icon id groups, replacement tables, anticipation rules, popup paths and jackpot keys. Only
 * AppearProbability and BetMultiplier have setters; every other property is get-only and is
 * assigned in the constructor. Several properties are built from earlier ones, including
 * SlotParams, IconIdsPerEngine, WitchinWinsSlotsContext and IconComparerInfos, so moving a source
 * below its user would pass null. Many tables share ids and lengths, so edit them together.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;

namespace BRITEVEX.Machines.Games.Game518;

public class WitchinWinsConfiguration : ISlotComponents518Configuration
{
    /// <summary>
    /// This is compared with random.Next(100) in PrecogAnimationHelper. With 20.0, rolls 0 to 19
    /// pass, which is 20 of 100 outcomes. A value of 0 never passes, and 100 or more always passes
    /// once the feature is available.
    /// </summary>
    public double AppearProbability { get; set; } = 20.0;
    public double BetMultiplier { get; set; } = 5.0;

    public string ExternalConfigPath { get; }

    public string PrecogFeatureId { get; }
    public string PrecogResourcePath { get; }
    public string PrecogHolderId { get; }
    public string PrecogWitchNodeId { get; }
    public string PrecogDelayNodeId { get; }

    public string PrecogDelaySetId { get; }
    public string PrecogAnimationSetId { get; }

    public List<int> ScatterIcons { get; }
    public List<int> WildIcons { get; }
    public SlotParams SlotParams { get; }

    public WinLinesMapping[] WinLinesMapping { get; }
    public KeyValuePair<int, int>[] SoundMapping { get; }
    public int[] SpecialIconsIds { get; }
    public IconReplacementBuilderConfiguration[] ChangeIconIds { get; }
    public int DelayBeforeWildAnimation { get; }

    public string FreeSpinsStartPath { get; }
    public string FreeSpinsRetriggerPath { get; }
    public string FreeSpinsWinPath { get; }

    public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
    public List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList { get; }
    public string AnticipatorBonusPattern { get; }
    public int[] AnticipatorBonusIds { get; }

    public int TimeoutMegaWinPopup { get; }
    public int DelayBetweenCoinGrabSpins { get; }
    public Dictionary<string, int> BackgroundStateNames { get; }

    public string FinishAnimationPopupPath { get; }
    public string GrandJackpotPopupPath { get; }
    public string WelcomeCoinGrabPopupPath { get; }
    public string WinCoinGrabPopupPath { get; }

    public int[] FastCashIconIndexes { get; }
    public int[] FastCashIconRegularIndexes { get; }
    public int[] FastCashIconRespinIndexes { get; }
    public int[] RegularSpinTargetIconReplace { get; }
    public int[][] RegularSpinSourceIconReplace { get; }
    public int[] ReSpinTargetIconReplace { get; }
    public int[][] ReSpinSourceIconReplace { get; }
    public int FakeIconId { get; }
    public int[][] IconIdsPerEngine { get; }
    public double[] FakeIconProbabilities { get; }
    public int[] HiLowIconIds { get; }
    public CashSlotContext WitchinWinsSlotsContext { get; }
    public int[][] ReSpinSourceIconReplaceWithoutFastCashIcons { get; }
    public int[] FastCashPriorityIndexes { get; }
    public int[] WitchIconIds { get; }
    public GroupsIconComparerInfo[] IconComparerInfos { get; }
    public string CoinsGrabIconsAnimationFeatureId { get; }
    public string CoinsGrabLightningFeatureHolderId { get; }
    public string CoinsGrabIconsAnimationPath { get; }
    public string IconsAnimationSound { get; }
    public string ValueRevealSoundId { get; }
    public string JackpotRevealSoundId { get; }
    public string ShowRsStateId { get; }
    public string InitialAnimationSetId { get; }
    public string DisposeSetId { get; }
    public string RevealState { get; }
    public string IntroState { get; }
    public string GlowState { get; }

    public Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }
    public int[] JackpotIconIds { get; }
    public Dictionary<int, string> JackpotIconIdsMapping { get; }
    public Dictionary<int, int> IconIndexFastCashJackpots { get; }

    public WitchinWinsConfiguration()
    {
        ExternalConfigPath = "custom_config.json";
        // This is the feature id checked through IsFeatureAvailable before a precog roll; the
        // following values are the resource path, the holder node, and the witch and delay nodes
        // inside that resource.
        PrecogFeatureId = "Witch";
        PrecogResourcePath = "slot/precog/scene.object";
        PrecogHolderId = "feature_holder_precog";
        PrecogWitchNodeId = "anim";
        PrecogDelayNodeId = "delay";
        // These are the keys of the dictionary built in FillAnimationSets, so they must differ.
        PrecogDelaySetId = "PrecogDelaySetId";
        PrecogAnimationSetId = "PrecogAnimSetId";

        ScatterIcons = new List<int> {13, 99};
        WildIcons = new List<int> {14};

        // The 3 and 5 match the entries of 3 in PossibleIconsAmountPerReels and ReelsAmount = 5
        // further down.
        SlotParams = new SlotParams(
            3,
            5,
            WildIcons,
            ScatterIcons
        );

        WinLinesMapping = new[]
        {
            new WinLinesMapping(1, 9),
        };

        // Several keys share a value: keys 1 to 6 map to 3, keys 7 to 10 map to 8, and keys 19 to
        // 26 map to 14. Ids 19 to 26 are also SpecialIconsIds.
        SoundMapping = new KeyValuePair<int, int>[]
        {
            new(1, 3),
            new(2, 3),
            new(3, 3),
            new(4, 3),
            new(5, 3),
            new(6, 3),
            new(7, 8),
            new(8, 8),
            new(9, 8),
            new(10, 8),
            new(19, 14),
            new(20, 14),
            new(21, 14),
            new(22, 14),
            new(23, 14),
            new(24, 14),
            new(25, 14),
            new(26, 14)
        };
        SpecialIconsIds = new int[]
        {
            19, 20, 21, 22, 23, 24, 25, 26
        };
        // Each entry pairs one id from 19 to 26 with a third argument from 90 to 97 in the same
        // order; for example, 19 goes with 90 and 26 with 97.
        ChangeIconIds = new IconReplacementBuilderConfiguration[]
        {
            new(0, new List<int> {19}, 90),
            new(0, new List<int> {20}, 91),
            new(0, new List<int> {21}, 92),
            new(0, new List<int> {22}, 93),
            new(0, new List<int> {23}, 94),
            new(0, new List<int> {24}, 95),
            new(0, new List<int> {25}, 96),
            new(0, new List<int> {26}, 97)
        };
        DelayBeforeWildAnimation = 500;

        FreeSpinsStartPath = "slot/popups/freespinsStart/scene.object";
        FreeSpinsRetriggerPath = "slot/popups/freespinsRetrigger/scene.object";
        FreeSpinsWinPath = "slot/popups/freespinsWin/scene.object";

        // These are two rules for game field 0, with priorities 0 and 1. The first targets 14 (the
        // WildIcons id), 27 to 35 and 47 to 55, with IconsNumForWin 6 and a minimum of 1. The
        // second targets the ScatterIcons ids 13 and 99, with 3 for both.
        AnticipationConfigs = new AnticipationBaseTypeConfig[]
        {
            new()
            {
                TargetIconIds = new List<int>
                {
                    14, 27, 28, 29, 30, 31, 32, 33, 34, 35, 47, 48, 49, 50, 51, 52, 53, 54, 55
                },
                PossibleIconsAmountPerReels = new List<int>
                {
                    3, 3, 3, 3, 3
                },
                Priority = 0,
                GameFieldId = 0,
                AnticipatorId = 0,
                IconsNumForWin = 6,
                IconsMinNumForAnticipation = 1
            },
            new()
            {
                TargetIconIds = new List<int>
                {
                    13, 99
                },
                PossibleIconsAmountPerReels = new List<int>
                {
                    3, 3, 3, 3, 3
                },
                Priority = 1,
                GameFieldId = 0,
                AnticipatorId = 1,
                IconsNumForWin = 3,
                IconsMinNumForAnticipation = 3
            }
        };

        // This is the single geometry entry, for field index 0, which is the GameFieldId used by
        // both anticipation rules.
        AnticipationGameFieldsGeometryList = new List<GameFieldGeometryModel>
        {
            new()
            {
                GameFieldIndex = 0,
                ReelsAmount = 5,
            }
        };

        // The {2} placeholder means that, if the pattern is filled with string.Format, it needs at
        // least three arguments; the 14 is literal text.
        AnticipatorBonusPattern = "twink_reel_{2}_iconid_14";
        AnticipatorBonusIds = new int[]
        {
            0,
        };

        TimeoutMegaWinPopup = 2000;
        DelayBetweenCoinGrabSpins = 500;

        // State names must stay unique, because a Dictionary collection initializer throws
        // ArgumentException on a duplicate key.
        BackgroundStateNames = new Dictionary<string, int>
        {
            {"regular", 0},
            {"freespins", 1},
            {"respins", 2},
        };

        FinishAnimationPopupPath = "slot/popups/coinGrabFinish/scene.object";
        GrandJackpotPopupPath = "slot/popups/coinGrab/jackpotGrand.object";
        WelcomeCoinGrabPopupPath = "slot/popups/coinGrab/start.object";
        WinCoinGrabPopupPath = "slot/popups/coinGrab/win.object";

        // This is the regular ids 27 to 35 followed by the respin ids 37 to 45, written as its own
        // literal, so an id added to either list must be added here as well.
        FastCashIconIndexes = new int[]
        {
            27, 28, 29, 30, 31, 32, 33, 34, 35, 37, 38, 39, 40, 41, 42, 43, 44, 45
        };
        FastCashIconRegularIndexes = new int[]
        {
            27, 28, 29, 30, 31, 32, 33, 34, 35
        };
        FastCashIconRespinIndexes = new int[]
        {
            37, 38, 39, 40, 41, 42, 43, 44, 45
        };

        // This array and RegularSpinSourceIconReplace both hold 21 entries. Matching positions
        // give 2 and {57}, 13 and {67}, 99 and {67}, and 27 and {37}. Adding or removing an entry
        // in only one of them shifts every later pair.
        RegularSpinTargetIconReplace = new int[]
        {
            2, 3, 4, 5, 6, 7, 8, 9, 10, 1, 13, 99, 27, 28, 29, 30, 31, 32, 33, 34, 35
        };
        RegularSpinSourceIconReplace = new[]
        {
            new[] {57},
            new[] {58},
            new[] {59},
            new[] {60},
            new[] {61},
            new[] {62},
            new[] {63},
            new[] {64},
            new[] {65},
            new[] {66},
            new[] {67},
            new[] {67},
            new[] {37},
            new[] {38},
            new[] {39},
            new[] {40},
            new[] {41},
            new[] {42},
            new[] {43},
            new[] {44},
            new[] {45}
        };
        // This holds 20 entries, as ReSpinSourceIconReplace does. Its first ten pairs (57 with {2}
        // through 66 with {1}) reverse the first ten regular pairs. After that, 67 pairs with {13}
        // and {99}, and 66 pairs with {19} to {26}.
        ReSpinTargetIconReplace = new[] {57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 67, 66, 66, 66, 66, 66, 66, 66, 66};
        ReSpinSourceIconReplace = new[]
        {
            new[] {2},
            new[] {3},
            new[] {4},
            new[] {5},
            new[] {6},
            new[] {7},
            new[] {8},
            new[] {9},
            new[] {10},
            new[] {1},
            new[] {13},
            new[] {99},
            new[] {19},
            new[] {20},
            new[] {21},
            new[] {22},
            new[] {23},
            new[] {24},
            new[] {25},
            new[] {26}
        };

        FakeIconId = 0;
        // The array stores references to the two target arrays, not copies, so a changed element
        // shows through both properties.
        IconIdsPerEngine = new[] {RegularSpinTargetIconReplace, ReSpinTargetIconReplace};
        // These are eleven rising values ending at 100.0, the same count as the eleven ids in
        // HiLowIconIds.
        FakeIconProbabilities = new[]
        {
            43.88, 69.29, 81.98, 89.59, 94.67, 97.21, 98.48, 99.24, 99.75, 99.9, 100.0
        };
        HiLowIconIds = new[]
        {
            1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 13
        };
        // The context is built from the arrays above, so it must stay after them; the regular and
        // respin fast cash arrays each appear twice, in positions two to five.
        WitchinWinsSlotsContext = new CashSlotContext(
            FastCashIconIndexes,
            FastCashIconRegularIndexes,
            FastCashIconRespinIndexes,
            FastCashIconRegularIndexes,
            FastCashIconRespinIndexes,
            RegularSpinTargetIconReplace,
            RegularSpinSourceIconReplace,
            ReSpinTargetIconReplace,
            ReSpinSourceIconReplace,
            FakeIconId,
            IconIdsPerEngine,
            FakeIconProbabilities,
            HiLowIconIds,
            CashSlotConstants.DefaultReelsModeIds,
            CashSlotConstants.IndependentReelsModeIds);
        // This is ReSpinSourceIconReplace cut off after {13}, leaving out {99} and {19} to {26}.
        ReSpinSourceIconReplaceWithoutFastCashIcons = new[]
        {
            new[] {2},
            new[] {3},
            new[] {4},
            new[] {5},
            new[] {6},
            new[] {7},
            new[] {8},
            new[] {9},
            new[] {10},
            new[] {1},
            new[] {13}
        };

        FastCashPriorityIndexes = new[]
        {
            27, 28, 29, 30, 31, 32, 33, 34, 35, 37, 38, 39, 40, 41, 42, 43, 44, 45, 47, 48, 49, 50, 51, 52, 53, 54, 55
        };

        // This holds 1, the ChangeIconIds sources 19 to 26, and their paired values 90 to 97.
        WitchIconIds = new[]
        {
            1, 19, 20, 21, 22, 23, 24, 25, 26, 90, 91, 92, 93, 94, 95, 96, 97
        };
        // The four groups use one comparer in a fixed order. ScatterIcons and WildIcons are copied
        // here with ToArray, so later changes to those lists do not reach these groups.
        IconComparerInfos = new[]
        {
            new GroupsIconComparerInfo(ScatterIcons.ToArray(), SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(WitchIconIds, SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(WildIcons.ToArray(), SimpleIconComparer.CompareIconsInvertYandX),
            new GroupsIconComparerInfo(
                FastCashPriorityIndexes,
                SimpleIconComparer.CompareIconsInvertYandX)
        };

        CoinsGrabIconsAnimationFeatureId = "CoinsGrabIconsAnimationFeature";
        CoinsGrabLightningFeatureHolderId = "feature_holder_lightning";
        CoinsGrabIconsAnimationPath = "slot/popups/coinGrabIcons/scene.object";
        IconsAnimationSound = "icon_cg";
        ValueRevealSoundId = "cg_bns_reveal_sound";
        JackpotRevealSoundId = "cg_jp_reveal_sound";
        ShowRsStateId = "showRS";
        InitialAnimationSetId = "InitialWinAnimation";
        DisposeSetId = "DisposeSetId";
        RevealState = "reveal";
        IntroState = "intro";
        GlowState = "glow";

        // This is keyed by machine id, and both entries share the last key string; a lookup with
        // the indexer for any other id throws KeyNotFoundException.
        PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>
        {
            {
                518, new PersonalJackpotKeysDto("witchinWins", "WitchinWins", "witchinWins_", "witchinwins")
            },
            {
                11518,
                new PersonalJackpotKeysDto("witchinWinsSlotoquest", "WitchinWinsSlotoquest", "witchinWinsSlotoquest_",
                    "witchinwins")
            }
        };
        // These nine ids are exactly the keys of both dictionaries below, so all three must change
        // together.
        JackpotIconIds = new[] {27, 28, 29, 37, 38, 39, 68, 69, 70};
        // The ids form three groups: 27, 37 and 68 map to major; 28, 38 and 69 map to minor; 29,
        // 39 and 70 map to mini.
        JackpotIconIdsMapping = new Dictionary<int, string>
        {
            {27, "major"},
            {28, "minor"},
            {29, "mini"},
            {37, "major"},
            {38, "minor"},
            {39, "mini"},
            {68, "major"},
            {69, "minor"},
            {70, "mini"}
        };

        // This uses the same grouping with numbers instead of names: major maps to 1, minor to 2
        // and mini to 3, so id 38 gives "minor" above and 2 here.
        IconIndexFastCashJackpots = new Dictionary<int, int>
        {
            {27, 1},
            {28, 2},
            {29, 3},
            {37, 1},
            {38, 2},
            {39, 3},
            {68, 1},
            {69, 2},
            {70, 3}
        };
    }
}
