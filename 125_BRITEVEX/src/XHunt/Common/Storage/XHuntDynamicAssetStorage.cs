/*
 * Holds loaded asset infos by asset name and disposes their sprites when the storage itself is
 * disposed.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.XHunt.Arena.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    internal class XHuntDynamicAssetStorage : IXHuntAssetsStorage, IXHuntAssetsStorageMutable, IDisposable
    {
        private readonly Dictionary<string, XHuntAssetInfo> _assetsMap;

        public XHuntDynamicAssetStorage()
        {
            _assetsMap = new Dictionary<string, XHuntAssetInfo>();
        }

        public void Dispose()
        {
            foreach (var keyValue in _assetsMap)
            {
                // Null entries and null sprites are skipped.
                keyValue.Value?.Sprite?.Dispose();
            }
            _assetsMap.Clear();
        }

        public void SetAssets(IEnumerable<XHuntAssetInfo> assets)
        {
            foreach (var assetInfo in assets)
            {
                // The asset name is the key, so a later asset with the same name replaces the
                // earlier one, and a null AssetName throws.
                _assetsMap[assetInfo.AssetName] = assetInfo;
            }
        }

        public XHuntAssetInfo GetAsset(string assetName)
        {
            // An unknown name returns null.
            return _assetsMap.TryGetValue(assetName, out var assetInfo) ? assetInfo : null;
        }
    }
}
