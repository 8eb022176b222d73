/*
 * Static configuration for machine 477: icon groups, free-spin mode and fake-wild reel tables,
 * mystery-symbol replacement weights, and the layout of five reel engines on one shared grid.
 * Several tables depend on each other: the scatter and wild id arrays feed both the comparer
 * groups and SlotParams, and ReelMapping, GameFields and AnticipationGeometryList all describe the
 * same five fields. Every member is static or const, so the tables are shared process-wide and
 * should not be mutated at runtime.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Device;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game477
{
    public class RubyVsPearlConstants
    {
        public const string SocialBonusStartedToolTip = "social_bonus_progress_pop_up";
        public const string SocialBonusStartedEvent = "SocialBonusStartedEvent";
        public const string TooltipShowInfo = "tooltipShowInfo";
        public const string TooltipTutorialInfo = "TooltipTutorialInfo";
        public const string TooltipTutorialId = "tooltip_board";
        public const string FreeSpinsAwardProceed = "FreeSpinsAwardProceed";
        public const string WildAnimationResourcePath = "slot/popups/wildReel/scene_anim.object";
        public const string WildStaticResourcePath = "slot/popups/wildReel/scene_static.object";
        public const string SocialBonusType = "RubyVsPearl";

        /// <summary>
        /// Only machine id 477 has an entry, so a lookup with any other id finds nothing; the
        /// second key argument reuses SocialBonusType rather than a separate literal.
        /// </summary>
        public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId = 
            new Dictionary<int, PersonalJackpotKeysDto>
            {
                {477, new PersonalJackpotKeysDto("rubyVsPearl", SocialBonusType, "rubyVsPearl", "rp")}
            };

        /// <summary>
        /// Key n maps to the ids 1 through n, except key 0, which maps to {0} alone; for example,
        /// key 3 yields {1, 2, 3}. The ids for keys 1 to 4 match FsGameFields.
        /// </summary>
        public static readonly IDictionary<int, int[]> FreeSpinModeIdMapping = new Dictionary<int, int[]>
        {
            {0, new[] {0}},
            {1, new[] {1}},
            {2, new[] {1, 2}},
            {3, new[] {1, 2, 3}},
            {4, new[] {1, 2, 3, 4}}
        };

        /// <summary>
        /// The key is a bit mask over reels 1 to 4: bit 8 selects reel 1, 4 selects reel 2, 2
        /// selects reel 3 and 1 selects reel 4. For example, key 13 = 8 + 4 + 1 gives {1, 2, 4}.
        /// Reel 0 is never chosen, and keys run only from 0 to 15.
        /// </summary>
        public static readonly Dictionary<int, int[]> FakeWildReelsMapping = new Dictionary<int, int[]>
        {
            {0, new int[] {}},
            {1, new[] {4}},
            {2, new[] {3}},
            {3, new[] {3, 4}},
            {4, new[] {2}},
            {5, new[] {2, 4}},
            {6, new[] {2, 3}},
            {7, new[] {2, 3, 4}},
            {8, new[] {1}},
            {9, new[] {1, 4}},
            {10, new[] {1, 3}},
            {11, new[] {1, 3, 4}},
            {12, new[] {1, 2}},
            {13, new[] {1, 2, 4}},
            {14, new[] {1, 2, 3}},
            {15, new[] {1, 2, 3, 4}}
        };

        public const int MysteryIconId = 13;
        public const int SocialCoinsIconId = 15;
        /// <summary>
        /// Includes MysteryIconId and SocialCoinsIconId by name, so changing those constants
        /// changes this group as well.
        /// </summary>
        public static readonly int[] ScatterIconsIds = 
            {
                1,
                MysteryIconId,
                14,
                SocialCoinsIconId,
            };
        public static readonly int[] WildIconsIds = { 2 };
        /// <summary>
        /// Same as ScatterIconsIds without icon 1.
        /// </summary>
        public static readonly int[] SocialCoinsIds = 
        {
            MysteryIconId, 14, SocialCoinsIconId,
        };

        /// <summary>
        /// Scatters and wilds each form one comparison group, both compared with CompareIconsYandX.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] IconComparerInfos = 
            {
                new GroupsIconComparerInfo(ScatterIconsIds, SimpleIconComparer.CompareIconsYandX),
                 new GroupsIconComparerInfo(WildIconsIds, SimpleIconComparer.CompareIconsYandX),
            };

        public static readonly int[] CommonIconsIds = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        public static readonly int[] GameFields = { 0, 1, 2, 3, 4 };
        public static readonly int[] FsGameFields = { 1, 2, 3, 4 };

        /// <summary>
        /// Destination ids 2 to 12 cover the wild id and all of CommonIconsIds, so a mystery icon
        /// never turns into a scatter. In the base game these weights add up to about 99.995, and
        /// id 6 carries the largest share, 30.192.
        /// </summary>
        public static readonly DestinationWithProbability[] MysterySymbolsReplaceBaseProbabilities =
        {
            new DestinationWithProbability(2, 0.27),
            new DestinationWithProbability(3, 2.745),
            new DestinationWithProbability(4, 4.575),
            new DestinationWithProbability(5, 6.404),
            new DestinationWithProbability(6, 30.192),
            new DestinationWithProbability(7, 7.319),
            new DestinationWithProbability(8, 9.149),
            new DestinationWithProbability(9, 9.149),
            new DestinationWithProbability(10, 9.149),
            new DestinationWithProbability(11, 10.064),
            new DestinationWithProbability(12, 10.979),
        };
        /// <summary>
        /// These free-spin weights add up to 100.0 and lean towards the higher ids: 11 and 12 each
        /// carry 18.182, against 0.606 for the wild.
        /// </summary>
        public static readonly DestinationWithProbability[] MysterySymbolsReplaceFsProbabilities =
        {
            new DestinationWithProbability(2, 0.606),
            new DestinationWithProbability(3, 1.212),
            new DestinationWithProbability(4, 1.212),
            new DestinationWithProbability(5, 2.424),
            new DestinationWithProbability(6, 7.273),
            new DestinationWithProbability(7, 9.697),
            new DestinationWithProbability(8, 12.121),
            new DestinationWithProbability(9, 12.121),
            new DestinationWithProbability(10, 16.97),
            new DestinationWithProbability(11, 18.182),
            new DestinationWithProbability(12, 18.182),
        };

        /// <summary>
        /// Describes a single 4 by 5 field, the size of one engine's area, and reuses the shared
        /// wild and scatter arrays.
        /// </summary>
        public static readonly SlotParams SlotParams = new SlotParams(
            numOfRows: 4,
            numOfReels: 5,
            wildIconIds: WildIconsIds,
            scatterIconIds: ScatterIconsIds,
            reelsEngineIsLocked: false,
            autoNextOptions: null,
            possibleBets: null,
            defaultBetIndex: 0,
            permittedSpinMode: 1,
            maxSpins: -1,
            isFreeSpinsMode: false,
            autoSpinRemovalAllowed: false);

        public const int EnginesCount = 5;
        public const int SlotRowsCount = 4;
        public const int SlotReelsCount = 5;
        public const int WinLinesCount = 50;
        /// <summary>
        /// The grid is twice a single field in each direction, 10 by 8, so it holds four fields in
        /// a 2 by 2 arrangement.
        /// </summary>
        public static readonly Size FieldSize = new Size(SlotReelsCount * 2, SlotRowsCount * 2);

        public static readonly MultiEngineReelMapping[] ReelMapping = 
        {
            new MultiEngineReelMapping(
                new Rectangle(0, 0, SlotReelsCount, SlotRowsCount),
                FieldSize,
                new WinLinesMapping(1, WinLinesCount)),
            new MultiEngineReelMapping(
                new Rectangle(0, 0, SlotReelsCount, SlotRowsCount),
                FieldSize,
                new WinLinesMapping(1, WinLinesCount)),
            new MultiEngineReelMapping(
                new Rectangle(SlotReelsCount, 0, SlotReelsCount, SlotRowsCount),
                FieldSize,
                new WinLinesMapping(1 + WinLinesCount, WinLinesCount)),
            new MultiEngineReelMapping(
                new Rectangle(0, SlotRowsCount, SlotReelsCount, SlotRowsCount),
                FieldSize,
                new WinLinesMapping(1 + WinLinesCount * 2, WinLinesCount)),
            new MultiEngineReelMapping(
                new Rectangle(SlotReelsCount, SlotRowsCount, SlotReelsCount, SlotRowsCount),
                FieldSize,
                new WinLinesMapping(1 + WinLinesCount * 3, WinLinesCount)),
        };

        public static readonly KeyValuePair<int, int>[] PearlIconMapping =
        {
            new KeyValuePair<int, int>(3, 20)
        };
        /// <summary>
        /// Icons 4 to 8, the same ids as PearlTeamIds, map to 3, and icons 9 to 12 map to 8.
        /// </summary>
        public static readonly KeyValuePair<int, int>[] IconSoundMapping =
        {
            new KeyValuePair<int, int>(4, 3),
            new KeyValuePair<int, int>(5, 3),
            new KeyValuePair<int, int>(6, 3),
            new KeyValuePair<int, int>(7, 3),
            new KeyValuePair<int, int>(8, 3),
            new KeyValuePair<int, int>(9, 8),
            new KeyValuePair<int, int>(10, 8),
            new KeyValuePair<int, int>(11, 8),
            new KeyValuePair<int, int>(12, 8),
        };
        public static readonly int[] PearlTeamIds = { 4, 5, 6, 7, 8 };

        public const int TimeForSocialLift = 5000;
        /// <summary>
        /// default gives the enum's zero value.
        /// </summary>
        public const VibrateType VibrationTypeSocialLift = default(VibrateType);

        /// <summary>
        /// A single rule: it watches icon 1 on field 0, allows at most one such icon per reel
        /// across all five reels, starts anticipation once one has landed, and treats three as a
        /// win.
        /// </summary>
        public static readonly IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs = new List<AnticipationBaseTypeConfig>
        {
            new AnticipationBaseTypeConfig
            {
                TargetIconIds = new List<int>
                {
                    1
                },
                PossibleIconsAmountPerReels = new List<int>
                {
                    1,
                    1,
                    1,
                    1,
                    1
                },
                Priority = 0,
                GameFieldId = 0,
                AnticipatorId = 0,
                IconsNumForWin = 3,
                IconsMinNumForAnticipation = 1
            }
        };

        /// <summary>
        /// One entry per id in GameFields, each with five reels; keep this list in step with
        /// ReelMapping if fields are added.
        /// </summary>
        public static readonly List<GameFieldGeometryModel> AnticipationGeometryList = new List<GameFieldGeometryModel>
        {
            new GameFieldGeometryModel
            {
                GameFieldIndex = 0,
                ReelsAmount = 5
            },
            new GameFieldGeometryModel
            {
                GameFieldIndex = 1,
                ReelsAmount = 5
            },
            new GameFieldGeometryModel
            {
                GameFieldIndex = 2,
                ReelsAmount = 5
            },
            new GameFieldGeometryModel
            {
                GameFieldIndex = 3,
                ReelsAmount = 5
            },
            new GameFieldGeometryModel
            {
                GameFieldIndex = 4,
                ReelsAmount = 5
            },
        };

        public const string FirstTimeSlotEnteringTutorialName = "SocialLiftFirstTimeSlotEntering";

        public const string CloseButtonId = "btn_close";
        public const string CloseTooltipEvent = "CloseTooltipEvent";
    }
}
