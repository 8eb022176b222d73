/*
 * Holds the fixed configuration for game 13487: icon id tables, fast-cash index lists, fake-icon
 * probabilities and a personal-jackpot key entry. CashSlotContext, built at the end of the class,
 * gathers most of these arrays together with two mode id lists from CashSlotConstants. Static
 * field initializers run in the order written, so every array that IconIdsPerEngine and
 * CashSlotContext refer to is already set when they are built. The target and source replace
 * arrays come in pairs of 21 entries each, and their trailing comments follow the same label
 * order.
 */
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using System.Collections.Generic;

namespace BRITEVEX.Machines.MfeSlotGames.Game13487
{

    internal static class HappyLionCrackItMfeSlotConstants
    {
        /// <summary>
        /// Being const, it can be read even before the static fields are initialized, and it is
        /// passed to CashSlotContext as the fake icon id.
        /// </summary>
        public  const int FakeIconId = 1;

        /// <summary>
        /// Holds one entry, keyed by 13487, the same number as this game's namespace; three of the
        /// four key strings are one game name in different casings, and the fourth is a short tag.
        /// </summary>
        public static readonly Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId =
            new Dictionary<int, PersonalJackpotKeysDto>
            {
                { 13487, new PersonalJackpotKeysDto("happyLionCrackItMfe", "HappyLionCrackItMfe", "happyLionCrackItMfe", "hlci") }
            };

        /// <summary>
        /// Positions 11 to 18 hold 21 to 28, the same values as FastCashIconFakeReelsRespinIndexes,
        /// and Wild comes last, as in every replace table here.
        /// </summary>
        public static readonly int[] RegularSpinTargetIconReplace =
        {
            2, //11
            6, //10_1
            4, //9M
            5, //CA
            6, //0A
            7, //10_4
            8, //9K
            9, //10_(Heart)
            10, //10_(Диаманта)
            11, //10_(Tref)
            12, //10_(Картата)
            21, //Q_1
            22, //Q_2
            23, //Q_3
            24, //Q_4
            25, //Q (Heart)
            26, //Q (Diamond)
            27, //Q (Tref)
            28, //Q (Atak)
            68, //Bonus
            3, //Wild
        };

        /// <summary>
        /// Values 52 to 59 appear twice, once in the first block and again in the Q block, and 53
        /// appears a third time for Wild; 52 to 62 are also the single ids in the first 11 rows of
        /// RegularSpinSourceIconReplace.
        /// </summary>
        public static readonly int[] ReSpinTargetIconReplace =
        {
            52, //11
            53, //10_1
            54, //9
            55, //CA
            56, //0A
            57, //10_4
            58, //9
            59, //10_(Heart)
            60, //10_(Диаманта)
            61, //10_(Tref)
            62, //10_(Картата)
            52, //Q_1
            53, //Q_2
            54, //Q_3
            55, //Q_4
            56, //Q (Heart)
            57, //Q (Diamond)
            58, //Q (Tref)
            59, //Q (Atak)
            69, //Bonus
            53, //Wild
        };

        /// <summary>
        /// Index 0 is the regular-spin table and index 1 the respin table; the elements are
        /// references to those two arrays, so a change to an element there shows here too.
        /// </summary>
        public static readonly int[][] IconIdsPerEngine = {
            RegularSpinTargetIconReplace,
            ReSpinTargetIconReplace,
        };

        /// <summary>
        /// Eight values rising to 100; read as cumulative percentages, the step widths are 43.88,
        /// 25.41, 12.69, 7.61, 5.08, 2.54, 1.27 and 1.52.
        /// </summary>
        public static readonly double[] FakeIconProbabilities =
        {
            43.88, 69.29, 81.98,
            89.59, 94.67, 97.21,
            98.48, 100
        };

        /// <summary>
        /// Nine consecutive ids, 4 through 12.
        /// </summary>
        public static readonly int[] HiLowIconIds = {
            4, //(Heart
            5, //(Diaamond
            6, //(Tref)
            7, //(Atak)
            8, //(Heart)
            9, //(Diaamond
            10, //(Tref)
            11, //(Atak)
            12, //Bonus
        };

        //BASE GAME
        public static readonly int[] FastCashBaseGameIconIndexes =
        {
            28,
        };

        /// <summary>
        /// Combines the base-game index 28 with 38, the last value of the 31 to 38 respin range.
        /// </summary>
        public static readonly int[] FastCashIconIndexes =
        {
            28,38
        };

        public static readonly int[] FastCashIconRegularIndexes =
        {
            28, 68,
        };

        /// <summary>
        /// Equals FastCashIconFakeReelsChangeTextIndexes with 69 added; 31 to 38 are also the first
        /// ids of the Q rows in RegularSpinSourceIconReplace, and 69 is its Bonus row.
        /// </summary>
        public static readonly int[] FastCashIconRespinIndexes =
        {
            31,32,33,34,35,36,37,38,69
        };

        public static readonly int[] FastCashIconFakeReelsRespinIndexes =
        {
            21, 22, 23, 24, 25, 26, 27, 28
        };

        public static readonly int[] FastCashIconFakeReelsChangeTextIndexes =
        {
            31,32,33,34,35,36,37,38
        };

        /// <summary>
        /// Joins the single base-game index 28 with the 31 to 38 range of
        /// FastCashIconFakeReelsChangeTextIndexes.
        /// </summary>
        public static readonly int[] RespinsCounterFastCashIndexes =
        {
            28,
            31,32,33,34,35,36,37,38
        };

        /// <summary>
        /// Rows follow the same label order as RegularSpinTargetIconReplace; each Q row holds two
        /// ids, and the Wild row holds -1, the only negative value in these tables.
        /// </summary>
        public static readonly int[][] RegularSpinSourceIconReplace =
        {
            new[]{52,},//11,
            new[]{53,},//10,
            new[]{54},//9,
            new[]{55,},//CA,
            new[]{56,},//0A,
            new[]{57,},//10,
            new[]{58,},//9,
            new[]{59,},//10_(Heart,
            new[]{60,},//10_(Диаманта,
            new[]{61,},//10_(Tref,
            new[]{62,},//10_(Картата,
            new[]{31,41,},//Q,
            new[]{32,42,},//Q,
            new[]{33,43,},//Q,
            new[]{34,44,},//Q,
            new[]{35,45,},//Q,
            new[]{36,46,},//Q,
            new[]{37,47,},//Q,
            new[]{38,48,},//Q,
            new[]{69,},//Bonus,
            new[]{-1},//Wild,
        };

        /// <summary>
        /// One id per row; rows 11 to 19 hold the same values as positions 11 to 19 of
        /// RegularSpinTargetIconReplace, while the Wild row holds 16 rather than 3.
        /// </summary>
        public static readonly int[][] ReSpinSourceIconReplace =
        {
            new[]{2},//11
            new[]{3},//10
            new[]{4},//9
            new[]{5},//CA
            new[]{6},//0A
            new[]{7},//10
            new[]{8},//9
            new[]{9},//10_(Heart
            new[]{10},//10_(Диаманта
            new[]{11},//10_(Tref
            new[]{12},//10_(Картата
            new[]{21},//Q
            new[]{22},//Q
            new[]{23},//Q
            new[]{24},//Q
            new[]{25},//Q
            new[]{26},//Q
            new[]{27},//Q
            new[]{28},//Q
            new[]{68},//Bonus
            new[]{16},//Wild
        };

        /// <summary>
        /// It is declared after every field it reads because static initializers run top to bottom,
        /// and an earlier position would pass null arrays.
        /// </summary>
        public static readonly CashSlotContext CashSlotContext = new CashSlotContext(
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
            CashSlotConstants.IndependentReelsModeIds);

        public static string LogoComponentShowState = "show0";
    }
}
