/*
 * Picks a sale badge size for each of three offer options from their discount percentages.
 * GetSizes checks the option count, keeps only positive discounts and counts how often each value
 * occurs. From those counts it chooses one of four mappers: a lone discount, all-equal discounts,
 * all-distinct discounts, or three discounts that share two values. Each mapper returns an array
 * parallel to the input, with Unknown or the enum's default value at options that have no
 * discount.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.FeatureOffer.Enum;
using XLog;

namespace BRITEVEX.FeatureOffer
{
    public static class FeatureOfferOptionSaleBadgeHelper
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("FeatureOfferOptionSaleBadgeHelper");

        /// <summary>
        /// Option counts for which sizes are worked out; any other length gets the defaults and a
        /// warning.
        /// </summary>
        private static readonly int[] SizeDetectionSupportedOptionCounts = new[]
        {
            3
        };

        /// <summary>
        /// Builds a new array on every access, so GetSingleDiscountSizes can write into it without
        /// changing later results. It always has three entries, each the enum's default value,
        /// whatever length was passed in.
        /// </summary>
        private static FeatureOfferOptionSaleBadgeSize[] DefaultSizes => new FeatureOfferOptionSaleBadgeSize[3];

        /// <summary>
        /// Order matters here: position 0 of the discounts sorted largest first maps to Large, 1 to
        /// Medium and 2 to Small.
        /// </summary>
        private static FeatureOfferOptionSaleBadgeSize[] AllSizesDescending => new[]
        {
            FeatureOfferOptionSaleBadgeSize.Large,
            FeatureOfferOptionSaleBadgeSize.Medium,
            FeatureOfferOptionSaleBadgeSize.Small
        };

        public static FeatureOfferOptionSaleBadgeSize[] GetSizes(double[] discountPercentages)
        {
            if (SizeDetectionSupportedOptionCounts.IndexOf(discountPercentages.Length) == -1)
            {
                Log.Warn($"Invalid number of options' discount percentages supplied: {discountPercentages.Length}");

                return DefaultSizes;
            }

            // Zero and negative values are dropped here, so they never count toward the cases
            // below.
            var nonZeroDiscountPercentages = GetNonZeroDiscountPercentages(discountPercentages);
            
            if (nonZeroDiscountPercentages.Length == 0)
            {
                return DefaultSizes;
            }

            var discountPercentageCounts = GetDiscountPercentageCounts(nonZeroDiscountPercentages);

            if (nonZeroDiscountPercentages.Length == 1)
            {
                return GetSingleDiscountSizes(discountPercentages);
            }

            var uniqueDiscountPercentageCount = discountPercentageCounts.Count;
            
            if (uniqueDiscountPercentageCount == 1)
            {
                return GetEqualDiscountsSizes(discountPercentages);
            }
            
            // A distinct count equal to the positive count means no two positive discounts match,
            // e.g. [10, 0, 30] or [5, 20, 15].
            if (uniqueDiscountPercentageCount == 2 && nonZeroDiscountPercentages.Length == 2 ||
                uniqueDiscountPercentageCount == 3 && nonZeroDiscountPercentages.Length == 3)
            {
                return GetUniqueDiscountsSizes(discountPercentages);
            }

            // With three options, the only case left is three positive discounts that share two
            // values, such as [20, 40, 20].
            return GetPartiallyEqualDiscountsSizes(discountPercentages, discountPercentageCounts);
        }

        private static FeatureOfferOptionSaleBadgeSize[] GetSingleDiscountSizes(double[] discountPercentages)
        {
            var sizes = DefaultSizes;

            // Exactly one entry is positive at this point, so the index is always found; the other
            // two entries keep the default value.
            var index = discountPercentages.IndexOf(percentage => percentage > 0);

            sizes[index] = FeatureOfferOptionSaleBadgeSize.Large;
            
            return sizes;
        }

        private static FeatureOfferOptionSaleBadgeSize[] GetEqualDiscountsSizes(double[] discountPercentages)
        {
            // Equal discounts get no emphasis: [15, 0, 15] becomes [Small, Unknown, Small].
            return discountPercentages.Select(percentage => 
                percentage == 0
                    ? FeatureOfferOptionSaleBadgeSize.Unknown
                    : FeatureOfferOptionSaleBadgeSize.Small
                )
                .ToArray();
        }

        private static FeatureOfferOptionSaleBadgeSize[] GetUniqueDiscountsSizes(double[] discountPercentages)
        {
            var nonZeroDiscountPercentagesDescending = GetNonZeroDiscountPercentagesDescending(discountPercentages);

            // Trace for [10, 0, 30]: sorted gives [30, 10], so 10 maps to Medium, 0 to Unknown and
            // 30 to Large. With only two discounts, Small is never used.
            return discountPercentages.Select(discountPercentage => 
                MapUniqueDiscountPercentageToSize(
                    discountPercentage,
                    nonZeroDiscountPercentagesDescending, 
                    AllSizesDescending
                    )
                )
                .ToArray();
        }

        private static FeatureOfferOptionSaleBadgeSize MapUniqueDiscountPercentageToSize(
            double discountPercentage, 
            double[] nonZeroPercentagesDescending, 
            FeatureOfferOptionSaleBadgeSize[] sizesDescending)
        {
            if (discountPercentage == 0)
            {
                return FeatureOfferOptionSaleBadgeSize.Unknown;
            }

            // The values are distinct here, so the exact-match lookup yields a single position,
            // which is always below three.
            var index = nonZeroPercentagesDescending.IndexOf(discountPercentage);
            
            return sizesDescending[index];
        }

        private static FeatureOfferOptionSaleBadgeSize[] GetPartiallyEqualDiscountsSizes(double[] discountPercentages, Dictionary<double, int> discountPercentageCounts)
        {
            var uniqueDiscountPercentages = discountPercentageCounts.Keys.ToArray();
            // Both branches give Large to the larger value and Small to the other, so the order of
            // the dictionary keys does not change the result: [20, 40, 20] yields [Small, Large,
            // Small].
            var isFirstDiscountPercentageBigger = uniqueDiscountPercentages[0] > uniqueDiscountPercentages[1];

            return isFirstDiscountPercentageBigger 
                ? discountPercentages.Select(discountPercentage =>
                        discountPercentage.Equals(uniqueDiscountPercentages[0])
                            ? FeatureOfferOptionSaleBadgeSize.Large
                            : FeatureOfferOptionSaleBadgeSize.Small
                    )
                    .ToArray()
                : discountPercentages.Select(discountPercentage =>
                        discountPercentage.Equals(uniqueDiscountPercentages[0])
                            ? FeatureOfferOptionSaleBadgeSize.Small
                            : FeatureOfferOptionSaleBadgeSize.Large
                    )
                    .ToArray();
        }

        private static double[] GetNonZeroDiscountPercentagesDescending(double[] discountPercentages)
        {
            var nonZeroDiscountPercentages = GetNonZeroDiscountPercentages(discountPercentages);

            // The comparer swaps its arguments so the sort puts the largest first, in place on the
            // freshly filtered copy.
            Array.Sort(nonZeroDiscountPercentages, (i1, i2) => i2.CompareTo(i1));
            
            return nonZeroDiscountPercentages;
        }

        private static double[] GetNonZeroDiscountPercentages(double[] discountPercentages)
        {
            return discountPercentages.Where(discountPercentage => discountPercentage > 0)
                .ToArray();
        }

        private static Dictionary<double, int> GetDiscountPercentageCounts(double[] discountPercentages)
        {
            return discountPercentages.GroupBy(discountPercentage => discountPercentage)
                .ToDictionary(g => g.Key, g => g.Count());
        }
    }
}
