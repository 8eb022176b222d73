/*
 * Caches milestone icon assets by asset name and owns them: replacing an asset, or disposing the
 * storage, disposes the stored assets that implement IDisposable. A lookup for an unknown name
 * returns null instead of throwing.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.LevelRushRally.API.DynamicAssets;
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.Common.Storage
{
    public class LevelRushRallyMilestoneIconsStorage : ILevelRushRallyMilestoneIconsStorage, ILevelRushRallyMilestoneIconsStorageMutable
    {
        private readonly Dictionary<string, IAssetInfo> _assetsMap;
                
        public LevelRushRallyMilestoneIconsStorage()
        {
            _assetsMap = new Dictionary<string, IAssetInfo>();
        }
        
        public void Dispose()
        {
            // Only values that implement IDisposable are disposed. The map is then emptied, so
            // later GetAsset calls return null.
            foreach (var assetInfo in _assetsMap)
            {
                (assetInfo.Value as IDisposable)?.Dispose();
            }
            
            _assetsMap.Clear();
        }
        
        public IAssetInfo GetAsset(string assetName)
        {
            return _assetsMap.TryGetValue(assetName, out var assetInfo) ? assetInfo : null;
        }
        
        /// <summary>
        /// Replacing an asset with the same name disposes the old one first; setting the same
        /// instance again keeps it stored without disposing it.
        /// </summary>
        public void SetAsset(IAssetInfo asset)
        {
            // With no entry for the name, assetInfo stays null, so the null-conditional call skips
            // disposal and the asset is simply added.
            _assetsMap.TryGetValue(asset.AssetName, out var assetInfo);
            if (!ReferenceEquals(assetInfo, asset))
                (assetInfo as IDisposable)?.Dispose();
            _assetsMap[asset.AssetName] = asset;
        }
    }
}
