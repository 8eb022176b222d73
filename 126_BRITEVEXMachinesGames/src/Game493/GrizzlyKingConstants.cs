/*
 * Holds this machine's fixed tables: icon id groups, per-mode icon replacement lists, jackpot ids
 * with names and resource paths, popup, sound, map and animation keys, and prebuilt objects handed
 * to shared cash slot, anticipation and comparer code. SlotParams, IconIdsPerEngine,
 * GrizzlyKingSlotsContext and IconComparerInfos are built from fields declared before them. Static
 * readonly initializers run in declaration order, so moving one of these above a field it reads
 * would make it capture null. The paired target and source replacement tables line up entry by
 * entry, with 24 entries for regular spins and 26 for respins.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Games.Game493
{
    internal static class GrizzlyKingConstants
    {
        public const int FakeIconId = 1;
        /// <summary>
        /// The jackpot ids run from grand at 0 to minor at 2 and key both JackpotsName and
        /// JackpotAnticipationResourcePaths. Changing an id changes which entry each dictionary
        /// returns for it.
        /// </summary>
        public const int MinorJackpotId = 2;
        public const int MajorJackpotId = 1;
        public const int GrandJackpotId = 0;

        /// <summary>
        /// ChangeIconIds pairs detect ids 12 and 13 with replace ids 18 and 19. All four ids are in
        /// the same comparer group as the plain wild 2.
        /// </summary>
        public const int WildX2DetectIconId = 12;
        public const int WildX3DetectIconId = 13;

        public const int WildX2ReplaceIconId = 18;
        public const int WildX3ReplaceIconId = 19;

        public const int MaxJackpotRestoringItems = 2;
        public const int DelayBeforeShowJackpotPopups = 1500;

        /// <summary>
        /// The three anticipation scene paths can also be reached by jackpot id through
        /// JackpotAnticipationResourcePaths.
        /// </summary>
        public const string WinCoinGrabPopupPath = "slot/popups/coinGrab/win.object";
        public const string WelcomeCoinGrabPopupPath = "slot/popups/coinGrab/start.object";
        public const string MinorJackpotAnticipationResourcePath = "slot/popups/jackPotAnticipation/minor/scene.object";
        public const string MajorJackpotAnticipationResourcePath = "slot/popups/jackPotAnticipation/major/scene.object";
        public const string GrandJackpotAnticipationResourcePath = "slot/popups/jackPotAnticipation/grand/scene.object";
        public const string StartFreeSpinPopupPath = "slot/popups/freespins/start.object";
        public const string EndFreeSpinPopupPath = "slot/popups/freespins/win.object";
        public const string RetriggerFreeSpinPopupPath = "slot/popups/freespins/retrigger.object";
        public const string CoinGrabFinishSoundId = "base_cg";
        public const string SuperCoinGrabFinishSoundId = "super_cg";
        /// <summary>
        /// GrizzlyKingUtils.IsSuperCoinGrab reads this FEATURE_MODE value, and a value above zero
        /// there counts as super coin grab.
        /// </summary>
        public const string SuperCoinGrabLayoutValue = "SCGLayoutId";
        public const int SilverStickyIconId = 53;
        public const int GoldStickyIconId = 55;

        public const string LongLightningAnimRenderId = "lighting_anim_big";
        public const string MediumLightningAnimRenderId = "lighting_anim_mid";

        /// <summary>
        /// GrizzlyKingUtils.HasExternalBonusReward reports whether the RESPIN feature state
        /// contains a value with this name.
        /// </summary>
        public const string ExternalGameCombinationFeatureState = "EXTERNAL_GAME_COMBINATIONWINAMOUNT";
        public const string ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_493";
        public const string StartBonusAnimationChannel = "GrizzlyKingMapBonus";
        public const string LockPanelOnOpenMapChannel = "LockPanelOnOpenMap";
        public const string MapItemType = "PATH";
        /// <summary>
        /// Composite format string: string.Format(MapPrizeIdFormat, 3) gives "prize_3".
        /// </summary>
        public const string MapPrizeIdFormat = "prize_{0}";
        public const string MapIconsId = "map_icons";
        public const string MapButtonSoundName = "map_i_btn";
        public const string MapButtonId = "i_button";
        public const string OpenMapOnProgressCompleteSound = "open_map_on_pregress_complete";
        public const string PlayRandomVoiceoverFeatureId = "Play random voiceover";
        public const string FlyIconsStartNotificationFeatureId = "FlyIcons start notification";
        public const string FlyIconPinCenterId = "pin_flyIcon";
        public const string BlinkIconId = "colect";
        /// <summary>
        /// Same placeholder form as MapPrizeIdFormat, so an argument of 2 gives "fly_2".
        /// </summary>
        public const string FlyKeyPattern = "fly_{0}";
        public const int FlyIconsInterval = 450;

        public static readonly int[] LowIconsIds = { 8, 9, 10, 11 };
        public static readonly int[] HighIconsIds = { 3, 4, 5, 6, 7 };
        /// <summary>
        /// Written out as HighIconsIds followed by LowIconsIds rather than built from them, so it
        /// has to be edited by hand when either group changes. It is passed to
        /// GrizzlyKingSlotsContext.
        /// </summary>
        public static readonly int[] HiLowIconIds = { 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        public static readonly int[] DetectIconsIds = { WildX2DetectIconId, WildX3DetectIconId };
        /// <summary>
        /// FlyIconId and ReplaceFlyIconId form one comparer group. They are also the last two
        /// respin source entries, at the same positions as the trailing 49 and 51 of
        /// ReSpinTargetIconReplace.
        /// </summary>
        public const int FlyIconId = 17;
        public const int ReplaceFlyIconId = 95;
        /// <summary>
        /// Each configuration pairs a one-id detect list with a replace id: 12 with 18, and 13 with
        /// 19.
        /// </summary>
        public static readonly IconReplacementBuilderConfiguration[] ChangeIconIds = {
            new IconReplacementBuilderConfiguration(0,
                new List<int>
                {
                    WildX2DetectIconId
                }, WildX2ReplaceIconId),
            new IconReplacementBuilderConfiguration(0,
                new List<int>
                {
                    WildX3DetectIconId
                }, WildX3ReplaceIconId),
        };

        /// <summary>
        /// Both jackpot dictionaries hold exactly the three jackpot ids, so an indexer lookup with
        /// any other id throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<int, string> JackpotsName = new Dictionary<int, string>
        {
            {
                GrandJackpotId, "grand"
            },
            {
                MajorJackpotId, "major"
            },
            {
                MinorJackpotId, "minor"
            }
        };

        public static readonly Dictionary<int, string> JackpotAnticipationResourcePaths = new Dictionary<int, string>
        {
            {
                MinorJackpotId, MinorJackpotAnticipationResourcePath
            },
            {
                MajorJackpotId, MajorJackpotAnticipationResourcePath
            },
            {
                GrandJackpotId, GrandJackpotAnticipationResourcePath
            }
        };


        /// <summary>
        /// Private and read only by SlotParams; 2 also heads the wild comparer group.
        /// </summary>
        private static readonly List<int> WildIcons = new List<int>
        {
            2
        };

        private static readonly List<int> ScatterIcons = new List<int>
        {
            1
        };

        /// <summary>
        /// Must stay below WildIcons and ScatterIcons, which it reads. Its 3 and 5 match the three
        /// rows of five positions in IconsRows.
        /// </summary>
        public static readonly SlotParams SlotParams = new SlotParams(3, 5, WildIcons, ScatterIcons);

        public static readonly Dictionary<string, int> FreeSpinsElementsStateNames = new Dictionary<string, int>
        {
            {
                "regular", 0
            },
            {
                "freespins", 1
            },
            {
                "respins", 2
            }
        };

        /// <summary>
        /// Union of FastCashIconRegularIndexes (24 ids) and FastCashIconRespinIndexes (13 ids), 37
        /// in all but in a different order. An id added to either list has to be added here by
        /// hand.
        /// </summary>
        public static readonly int[] FastCashIconIndexes =
        {
            20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30,
            80, 81, 82, 83, 84,
            85, 86, 87, 88, 89, 90, 52, 54, 60,
            61, 62, 63, 64, 65, 66, 67, 68, 69, 70, 53, 55
        };

        /// <summary>
        /// 80 to 90 appear again as FastCashIconFakeReelsRespinIndexes, as the anticipation targets
        /// and as the values of NoWinMultiplierIconIds.
        /// </summary>
        public static readonly int[] FastCashIconRegularIndexes =
        {
            80, 81, 82, 83, 84, 85, 86, 87, 88, 89, 90, 52, 54,
            20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30
        };

        /// <summary>
        /// 53 and 55 equal SilverStickyIconId and GoldStickyIconId, and 60 to 70 appear again as
        /// FastCashIconFakeReelsChangeTextIndexes.
        /// </summary>
        public static readonly int[] FastCashIconRespinIndexes =
        {
            60, 61, 62, 63, 64, 65, 66, 67, 68, 69, 70, 53, 55
        };

        public static readonly int[] FastCashIconFakeReelsRespinIndexes =
        {
            80, 81, 82, 83, 84, 85, 86, 87, 88, 89, 90
        };

        public static readonly int[] FastCashIconFakeReelsChangeTextIndexes =
        {
            60, 61, 62, 63, 64, 65, 66, 67, 68, 69, 70
        };

        /// <summary>
        /// These 24 ids line up entry by entry with the 24 arrays of RegularSpinSourceIconReplace.
        /// The first target, 2, sits beside source 40, the twelfth, 80, beside 60, and the last
        /// two, 52 and 54, beside 53 and 55.
        /// </summary>
        public static readonly int[] RegularSpinTargetIconReplace =
        {
            2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12,
            80, 81, 82, 83, 84,
            85, 86, 87, 88, 89, 90, 52, 54
        };

        /// <summary>
        /// There is one array per target and each holds a single id here. The jagged type also
        /// allows several ids, as the respin table uses.
        /// </summary>
        public static readonly int[][] RegularSpinSourceIconReplace =
        {
            new[]
            {
                40
            },
            new[]
            {
                42
            },
            new[]
            {
                43
            },
            new[]
            {
                44
            },
            new[]
            {
                45
            },
            new[]
            {
                46
            },
            new[]
            {
                47
            },
            new[]
            {
                48
            },
            new[]
            {
                49
            },
            new[]
            {
                50
            },
            new[]
            {
                51
            },
            new[]
            {
                60
            },
            new[]
            {
                61
            },
            new[]
            {
                62
            },
            new[]
            {
                63
            },
            new[]
            {
                64
            },
            new[]
            {
                65
            },
            new[]
            {
                66
            },
            new[]
            {
                67
            },
            new[]
            {
                68
            },
            new[]
            {
                69
            },
            new[]
            {
                70
            },
            new[]
            {
                53
            },
            new[]
            {
                55
            }
        };

        /// <summary>
        /// These 26 ids line up with the 26 arrays of ReSpinSourceIconReplace. 49 and 51 appear
        /// twice; their second occurrence is the last two entries, at the positions of sources 17
        /// and 95.
        /// </summary>
        public static readonly int[] ReSpinTargetIconReplace =
        {
            40, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 80, 81, 82, 83, 84,
            85, 86, 87, 88, 89, 90, 53, 55, 49, 51
        };

        /// <summary>
        /// The first eleven arrays hold two ids each, one from 2 to 12 and one from 20 to 30. By
        /// position, target 40 lines up with sources 2 and 20, and target 51 with 12 and 30.
        /// </summary>
        public static readonly int[][] ReSpinSourceIconReplace =
        {
            new[]
            {
                2, 20
            },
            new[]
            {
                3, 21
            },
            new[]
            {
                4, 22
            },
            new[]
            {
                5, 23
            },
            new[]
            {
                6, 24
            },
            new[]
            {
                7, 25
            },
            new[]
            {
                8, 26
            },
            new[]
            {
                9, 27
            },
            new[]
            {
                10, 28
            },
            new[]
            {
                11, 29
            },
            new[]
            {
                12, 30
            },
            new[]
            {
                60
            },
            new[]
            {
                61
            },
            new[]
            {
                62
            },
            new[]
            {
                63
            },
            new[]
            {
                64
            },
            new[]
            {
                65
            },
            new[]
            {
                66
            },
            new[]
            {
                67
            },
            new[]
            {
                68
            },
            new[]
            {
                69
            },
            new[]
            {
                70
            },
            new[]
            {
                52
            },
            new[]
            {
                54
            },
            new[]
            {
                17
            },
            new[]
            {
                95
            }
        };

        /// <summary>
        /// Each key from 20 to 30 maps to itself plus 60, for example 25 to 85. Keys and values are
        /// both drawn from FastCashIconRegularIndexes.
        /// </summary>
        public static readonly Dictionary<int, int> NoWinMultiplierIconIds = new Dictionary<int, int>
        {
            {
                20, 80
            },
            {
                21, 81
            },
            {
                22, 82
            },
            {
                23, 83
            },
            {
                24, 84
            },
            {
                25, 85
            },
            {
                26, 86
            },
            {
                27, 87
            },
            {
                28, 88
            },
            {
                29, 89
            },
            {
                30, 90
            }
        };

        /// <summary>
        /// The two configs differ only in Priority, GameFieldId and AnticipatorId, which are 0 for
        /// the first and 1 for the second. Both target ids 80 to 90 with a five-element per-reel
        /// list.
        /// </summary>
        public static readonly IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs = new[]
        {
            new AnticipationBaseTypeConfig
            {
                TargetIconIds = new List<int>
                {
                    80, 81, 82, 83, 84,
                    85, 86, 87, 88, 89, 90
                },
                PossibleIconsAmountPerReels = new List<int>
                {
                    5, 5, 5, 5, 5
                },
                Priority = 0,
                GameFieldId = 0,
                AnticipatorId = 0,
                IconsNumForWin = 1,
                IconsMinNumForAnticipation = 1,
            },
            new AnticipationBaseTypeConfig
            {
                TargetIconIds = new List<int>
                {
                    80, 81, 82, 83, 84,
                    85, 86, 87, 88, 89, 90
                },
                PossibleIconsAmountPerReels = new List<int>
                {
                    5, 5, 5, 5, 5
                },
                Priority = 1,
                GameFieldId = 1,
                AnticipatorId = 1,
                IconsNumForWin = 1,
                IconsMinNumForAnticipation = 1
            }
        };

        /// <summary>
        /// Field indices 0 and 1 match the GameFieldId values of AnticipationConfigs, and
        /// ReelsAmount 5 matches their five-element PossibleIconsAmountPerReels lists.
        /// </summary>
        public static readonly List<GameFieldGeometryModel> AnticipationGameFieldsGeometryList =
            new List<GameFieldGeometryModel>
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
                }
            };

        /// <summary>
        /// Index 0 is the regular-spin target list and index 1 the respin one. Both must be
        /// declared above this field, or the array would hold null in their place.
        /// </summary>
        public static readonly int[][] IconIdsPerEngine =
        {
            RegularSpinTargetIconReplace,
            ReSpinTargetIconReplace
        };

        /// <summary>
        /// Eleven strictly increasing values ending at exactly 100.00. That is the same count as
        /// the eleven ids in FastCashIconFakeReelsRespinIndexes and
        /// FastCashIconFakeReelsChangeTextIndexes.
        /// </summary>
        public static readonly double[] FakeIconProbabilities =
        {
            41.24,
            65.17,
            77.14,
            84.32,
            89.12,
            91.52,
            93.92,
            96.32,
            98.72,
            99.92,
            100.00
        };

        /// <summary>
        /// Arguments are positional, so their order has to follow the CashSlotContext constructor.
        /// Every field passed is declared above, which the declaration-order rule for static
        /// initializers requires.
        /// </summary>
        public static readonly CashSlotContext GrizzlyKingSlotsContext =
            new CashSlotContext(FastCashIconIndexes,
                FastCashIconRegularIndexes,
                FastCashIconRespinIndexes,
                FastCashIconFakeReelsRespinIndexes,
                FastCashIconFakeReelsChangeTextIndexes,
                RegularSpinTargetIconReplace,
                RegularSpinSourceIconReplace,
                ReSpinTargetIconReplace,
                ReSpinSourceIconReplace,
                1,
                IconIdsPerEngine, FakeIconProbabilities,
                HiLowIconIds, CashSlotConstants.DefaultReelsModeIds, CashSlotConstants.IndependentReelsModeIds);

        /// <summary>
        /// Each high icon 3 to 7 maps to 3 and each low icon 8 to 11 maps to 8, the first id of its
        /// group in HighIconsIds and LowIconsIds.
        /// </summary>
        public static readonly KeyValuePair<int, int>[] SoundMapping =
        {
            new KeyValuePair<int, int>(3, 3),
            new KeyValuePair<int, int>(4, 3),
            new KeyValuePair<int, int>(5, 3),
            new KeyValuePair<int, int>(6, 3),
            new KeyValuePair<int, int>(7, 3),
            new KeyValuePair<int, int>(8, 8),
            new KeyValuePair<int, int>(9, 8),
            new KeyValuePair<int, int>(10, 8),
            new KeyValuePair<int, int>(11, 8)
        };

        /// <summary>
        /// Six groups, all compared with CompareIconsYandX; new int[1] is a one-element array whose
        /// only entry is 0.
        /// </summary>
        public static readonly GroupsIconComparerInfo[] IconComparerInfos =
        {
            new GroupsIconComparerInfo(new[]
            {
                FlyIconId,
                ReplaceFlyIconId
            }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(FastCashIconRegularIndexes, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new[]
            {
                2,
                WildX2DetectIconId,
                WildX3DetectIconId,
                WildX2ReplaceIconId,
                WildX3ReplaceIconId
            }, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(new int[1], SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(HighIconsIds, SimpleIconComparer.CompareIconsYandX),
            new GroupsIconComparerInfo(LowIconsIds, SimpleIconComparer.CompareIconsYandX)
        };

        /// <summary>
        /// Row r holds positions 5r to 5r + 4, so position 12 falls in row 2.
        /// </summary>
        public static readonly Dictionary<int, int[]> IconsRows = new Dictionary<int, int[]>
        {
            {
                0, new[]
                {
                    0, 1, 2, 3, 4
                }
            },
            {
                1, new[]
                {
                    5, 6, 7, 8, 9
                }
            },
            {
                2, new[]
                {
                    10, 11, 12, 13, 14
                }
            }
        };

        /// <summary>
        /// 10 and 14 are the first and last positions of row 2. The long and medium lists share no
        /// position, and together they leave out only 2, 7 and 12, the third position of each row.
        /// </summary>
        public static readonly List<int> LongLightningAnimationPositions = new List<int>
        {
            10, 14
        };

        public static readonly List<int> MediumLightningAnimationPositions = new List<int>
        {
            0, 1, 3, 4, 5, 6, 8, 9, 11, 13
        };

        /// <summary>
        /// Keyed by machine ids 493 and 11493. Each entry has its own first three key strings,
        /// while both share "gk" as the last.
        /// </summary>
        public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId =
            new Dictionary<int, PersonalJackpotKeysDto>
            {
                {
                    493, new PersonalJackpotKeysDto(
                        "grizzlyKingJackpot",
                        "GrizzlyKing",
                        "grizzlyKingJackpot_",
                        "gk")
                },
                {
                    11493, new PersonalJackpotKeysDto(
                            "grizzlyKingJackpotSlotoquest",
                            "GrizzlyKingSlotoquest",
                            "grizzlyKingJackpotsq_",
                            "gk")
                }
            };

        /// <summary>
        /// 100 entries with values from 0 to 12, laid out as ten rows of ten.
        /// </summary>
        public static readonly int[] MapPrizePositions =
        {
            0, 1, 0, 4, 0, 1, 0, 1, 5, 0,
            1, 6, 0, 0, 2, 0, 0, 10, 0, 1,
            0, 7, 0, 1, 9, 1, 0, 2, 0, 1,
            7, 0, 1, 0, 10, 0, 1, 0, 2, 6,
            0, 2, 0, 8, 0, 2, 0, 4, 0, 2,
            0, 2, 11, 0, 2, 8, 1, 0, 2, 0,
            2, 6, 0, 2, 0, 11, 0, 2, 7, 2,
            0, 1, 0, 2, 5, 1, 2, 1, 9, 2,
            0, 2, 1, 8, 1, 2, 1, 11, 1, 3,
            1, 6, 3, 1, 3, 2, 3, 1, 3, 12
        };

        /// <summary>
        /// Holds FlyIconId alone; ReplaceFlyIconId is not included.
        /// </summary>
        public static readonly int[] FlyIconIds = { FlyIconId };
    }
}
