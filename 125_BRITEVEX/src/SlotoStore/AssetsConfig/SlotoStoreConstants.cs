/*
 * Asset key constants: configuration and grid template names, and the static assets tag for the
 * store.
 */
namespace BRITEVEX.SlotoStore.AssetsConfig
{
    public static class SlotoStoreDynamicAssets
    {
        public const string ConfigurationAssetKey = "slotoStoreTemplate";
        public const string GridAssetName = "gridTemplate";
    }
    
    public static class SlotoStoreStaticAssets
    {
        public const string MainAssetsTag = "sloto_store";
    }
}
