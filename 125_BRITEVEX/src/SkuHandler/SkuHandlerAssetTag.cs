/*
 * String constants naming three SKU handler asset tags: all, icons, texts.
 */
namespace BRITEVEX.SkuHandler
{
    public class SkuHandlerAssetTag
    {
        public const string All = "sku_all";
        public const string Icons = "sku_icons";
        public const string Texts = "sku_texts";
    }
}
