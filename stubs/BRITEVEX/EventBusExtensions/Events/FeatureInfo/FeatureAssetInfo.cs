// Stand-in for the framework's feature info asset (BRITEVEX.EventBusExtensions.Events.FeatureInfo.FeatureAssetInfo): the
// dynamic asset (its id) and the name of its item that holds a feature's info video.
namespace BRITEVEX.EventBusExtensions.Events.FeatureInfo
{
    public class FeatureAssetInfo
    {
        public FeatureAssetInfo(string assetId, string assetName)
        {
            AssetId = assetId;
            AssetName = assetName;
        }

        public string AssetId { get; }

        public string AssetName { get; }
    }
}
