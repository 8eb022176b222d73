// Stand-in for the framework's SKU helpers (BRITEVEX.Common.Extensions.SkuIdExtensions): the SKU of a piggy break given
// for free (a bonus that breaks the piggy), the small piggy's SKU (42) that 125/PiggyBank's BreakPiggyFromBonusCommand
// replays the break of.
using SF.Common.Model;

namespace BRITEVEX.Common.Extensions
{
    public static class SkuIdExtensions
    {
        public const SkuId BreakFreePiggySkuProduct = (SkuId)42;
    }
}
