// Stand-in for the framework's SKU id text (SF.Common.Model ToStringSku): a SKU's id as the server's bundles and
// image lists write it, its number.
using System.Globalization;

namespace SF.Common.Model
{
    public static class SkuIdExtensions
    {
        public static string ToStringSku(this SkuId skuId) => ((int)skuId).ToString(CultureInfo.InvariantCulture);
    }
}
