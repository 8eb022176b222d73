// Stand-in for the framework's SKU helpers (BRITEVEX.Common.Extensions.SkuIdExtensions): the SKU of a piggy break given
// for free (a bonus that breaks the piggy), which is the piggy's SKU.
using SF.Common.Model;

namespace BRITEVEX.Common.Extensions
{
    public static class SkuIdExtensions
    {
        public const SkuId BreakFreePiggySkuProduct = SkuId.Piggy;
    }
}
