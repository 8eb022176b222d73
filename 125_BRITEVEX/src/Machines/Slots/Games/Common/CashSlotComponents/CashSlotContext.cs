/*
 * Carries the cash slot configuration that CashSlotContextInitDataBuilder reads from data: icon
 * index lists, icon replacement tables, the fake icon id and its probabilities, icon ids per
 * engine, and the two reel mode dictionaries. Fields are readonly and are assigned once in the
 * constructor. Arrays and dictionaries are kept by reference, not copied. When the builder finds
 * no key, the matching field is null (or 0 for FakeIconId), so readers must handle null for every
 * array field.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents
{
    public class CashSlotContext
    {
        public readonly int[] FastCashIconIndexes;
        public readonly int[] FastCashIconRegularIndexes;
        public readonly int[] FastCashIconRespinIndexes;
        public readonly int[] FastCashIconFakeReelsRespinIndexes;
        public readonly int[] FastCashIconFakeReelsChangeTextIndexes;
        public readonly int[] RegularSpinTargetIconReplace;
        /// <summary>
        /// The jagged source tables, RegularSpinSourceIconReplace and ReSpinSourceIconReplace, hold
        /// one inner array per entry. Nothing here checks that their lengths match the Target
        /// arrays.
        /// </summary>
        public readonly int[][] RegularSpinSourceIconReplace;
        public readonly int[] ReSpinTargetIconReplace;
        public readonly int[][] ReSpinSourceIconReplace;
        public readonly int FakeIconId;
        /// <summary>
        /// One inner array per engine. Nothing here checks the number of rows.
        /// </summary>
        public readonly int[][] IconIdsPerEngine;
        public readonly double[] FakeIconProbabilities;
        public readonly int[] HiLowIconIds;
        public readonly Dictionary<string, int> DefaultReelsModeIds;
        public readonly Dictionary<string, int> IndependentReelsModeIds;

        /// <summary>
        /// Stores each argument unchanged, with no validation. Null arguments are accepted.
        /// </summary>
        public CashSlotContext(int[] fastCashIconIndexes, int[] fastCashIconRegularIndexes, int[] fastCashIconRespinIndexes,
            int[] fastCashIconFakeReelsRespinIndexes, int[] fastCashIconFakeReelsChangeTextIndexes,
            int[] regularSpinTargetIconReplace, int[][] regularSpinSourceIconReplace,
            int[] reSpinTargetIconReplace, int[][] reSpinSourceIconReplace,
            int fakeIconId, int[][] iconIdsPerEngine, double[] fakeIconProbabilities,
            int[] hiLowIconIds, Dictionary<string, int> defaultReelsModeIds, Dictionary<string, int> independentReelsModeIds)
        {
            FastCashIconIndexes = fastCashIconIndexes;
            FastCashIconRegularIndexes = fastCashIconRegularIndexes;
            FastCashIconRespinIndexes = fastCashIconRespinIndexes;
            FastCashIconFakeReelsRespinIndexes = fastCashIconFakeReelsRespinIndexes;
            FastCashIconFakeReelsChangeTextIndexes = fastCashIconFakeReelsChangeTextIndexes;
            RegularSpinTargetIconReplace = regularSpinTargetIconReplace;
            RegularSpinSourceIconReplace = regularSpinSourceIconReplace;
            ReSpinTargetIconReplace = reSpinTargetIconReplace;
            ReSpinSourceIconReplace = reSpinSourceIconReplace;
            FakeIconId = fakeIconId;
            IconIdsPerEngine = iconIdsPerEngine;
            FakeIconProbabilities = fakeIconProbabilities;
            HiLowIconIds = hiLowIconIds;
            DefaultReelsModeIds = defaultReelsModeIds;
            IndependentReelsModeIds = independentReelsModeIds;
        }
    }
}
