/*
 * Holds one static, non-const asset key, so any code can reassign it.
 */
namespace BRITEVEX.SkuHandler
{
    public class SkuSettings
    {
        public static string AssetKey = "sku_handler_icons";

    }
}
