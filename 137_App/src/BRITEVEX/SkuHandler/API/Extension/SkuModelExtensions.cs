using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.SkuHandler.API.Extension
{
    /// <summary>
    /// Reads amounts out of a list of granted or offered SKUs (a bonus's units, a popup's extra rewards).
    /// </summary>
    public static class SkuModelExtensions
    {
        /// <summary>The amount the SKUs of the given id add up to (0 when none of them is of that id or has an amount).</summary>
        public static double GetSkuAmount<T>(this IEnumerable<T> skus, string skuId) where T : SkuModel
        {
            if (skus == null)
                return 0;

            return skus.Where(sku => sku != null && sku.SkuId == skuId)
                .Select(sku => sku.GetData<SkuDataAmountModel>())
                .Where(data => data != null)
                .Sum(data => data.Amount);
        }

        /// <summary>The coins the SKUs add up to (coins are SKU "0"; 125/Dashes' bank collect shows them).</summary>
        public static double GetCoinsAmount<T>(this IEnumerable<T> skus) where T : SkuModel => skus.GetSkuAmount("0");
    }
}
