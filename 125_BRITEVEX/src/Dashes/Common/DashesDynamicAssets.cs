/*
 * Holds one shared constant naming the dynamic SKU asset key.
 */
namespace BRITEVEX.Dashes.Common
{
    public class DashesDynamicAssets
    {
        public const string DynamicSkuAssetKey = "dashes_dynamic_skus";
    }
}
