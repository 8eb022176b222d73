/*
 * Holds one flow's remote asset tag and media asset names; the fields are readonly, but the array
 * contents stay writable.
 */
namespace BRITEVEX.Auctions.View.AssetConfigs
{
    public class ConfigItem
    {
        public readonly string AssetTag;
        public readonly string[] MediaAssets;

        public ConfigItem(string assetTag, string[] mediaAssets)
        {
            AssetTag = assetTag;
            MediaAssets = mediaAssets;
        }
    }
}
