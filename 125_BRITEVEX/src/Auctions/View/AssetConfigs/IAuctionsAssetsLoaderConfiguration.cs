/*
 * Looks up the ConfigItem for a given flow name.
 */
namespace BRITEVEX.Auctions.View.AssetConfigs
{
    public interface IAuctionsAssetsLoaderConfiguration
    {
        ConfigItem Get(string flowName);
    }
}
