/*
 * Keeps trigger asset infos by name and merges each incoming dictionary into the stored one.
 */
using System.Collections.Generic;
using BRITEVEX.XHunt.Arena.Model;
using BRITEVEX.XHunt.Triggers.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public class XHuntTriggersAssetStorage : IXHuntTriggersAssetStorage, IXHuntTriggersAssetStorageMutable
    {
        private readonly Dictionary<string, XHuntTriggersAssetInfo> _assetsMap;

        public XHuntTriggersAssetStorage()
        {
            _assetsMap = new Dictionary<string, XHuntTriggersAssetInfo>();
        }

        public void SetAssets(Dictionary<string, XHuntTriggersAssetInfo> assets)
        {
            // New keys are added and existing keys are overwritten. Keys missing from the input
            // stay, so the map only grows.
            foreach (var asset in assets)
            {
                _assetsMap[asset.Key] = asset.Value;
            }
        }

        public XHuntTriggersAssetInfo GetAsset(string assetName)
        {
            // An unknown name returns null.
            return _assetsMap.TryGetValue(assetName, out var assetInfo) ? assetInfo : null;
        }
    }
}
