/*
 * Reads how much of one price type a single price or a price array holds.
 */
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.Common.Utils {
    internal static class PriceExtensions {
        public static int GetAmountByType(this PriceModel[] price, PriceType type) {
            // Entries of the requested type with amounts 5 and 2, plus one entry of another type,
            // give 7. An empty array gives 0.
            return price.Sum(model => model.Type == type ? model.Amount : 0);
        }

        public static int GetAmountByType(this PriceModel price, PriceType type) {
            if (price.Type != type) return 0;

            return price.Amount;
        }
    }
}
