/*
 * Reads settings from IDynamicConfig. The assets loading timeout defaults to 60 and is replaced in
 * the constructor only when the key is present. GetAssetId reads the prefix again on each call and
 * appends the collection id, so prefix P with id 7 gives P7.
 */
using DynamicConfig;

namespace BRITEVEX.WheelOfStarsV2.Common.Config
{
    public class WOSConfigProvider : IWOSConfigProvider
    {
        public int AssetsLoadingTimeout { get; } = 60;

        private readonly IDynamicConfig _dynamicConfig;

        public WOSConfigProvider(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;

            if (_dynamicConfig.TryGet("wos2:assets_loading_timeout_sec", out int val))
            {
                AssetsLoadingTimeout = val;
            }
        }

        public string GetAssetId(int collectionId)
        {
            string assetIdPrefix = _dynamicConfig.Get<string>("wos2:asset_id_prefix");
            return $"{assetIdPrefix}{collectionId}";
        }
    }
}
