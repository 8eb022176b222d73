/*
 * Keeps asset URLs in a two-level map, from asset id to asset name to URL. Setting a URL creates
 * the inner entry for an asset id the first time that id is seen, and it overwrites an existing
 * name. Looking up a missing id or a missing name logs an error and returns an empty string
 * instead of throwing.
 */
using System.Collections.Generic;
using XLog;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal class StarterKitDynamicAssetsStorage : IStarterKitDynamicAssetsStorage,
        IStarterKitDynamicAssetsStorageMutable
    {
        #region Implementation of IStarterKitDynamicAssetsStorage

        public string GetAssetUrl(string assetId, string assetName)
        {
            // For example, if "a1" was never set, the result is an empty string and the error
            // names "a1" with the requested asset name.
            if (_storage.TryGetValue(assetId, out var assetContent))
            {
                return assetContent.GetUrl(assetName);
            }

            Log.Error($"Asset {assetId}.{assetName} not found");
            return string.Empty;
        }

        public void SetAssetUrl(string assetId, string assetName, string url)
        {
            // The first URL stored for an asset id creates its inner map, and later URLs are added
            // to that same map.
            if (!_storage.TryGetValue(assetId, out var assetContent))
            {
                assetContent = new AssetContent();
                _storage[assetId] = assetContent;
            }

            assetContent.SetUrl(assetName, url);
        }

        #endregion

        private readonly Dictionary<string, AssetContent> _storage = new Dictionary<string, AssetContent>();

        public StarterKitDynamicAssetsStorage()
        {
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StarterKitDynamicAssetsStorage));

        private class AssetContent
        {
            public void SetUrl(string assetName, string assetUrl)
            {
                // A repeated asset name replaces the earlier URL.
                _assetUrls[assetName] = assetUrl;
            }

            public string GetUrl(string assetName)
            {
                if (_assetUrls.TryGetValue(assetName, out var url))
                {
                    return url;
                }

                // A missing name is reported here, separately from a missing asset id in the outer
                // lookup.
                Log.Error($"Url for assetName {assetName} not found");
                return string.Empty;
            }

            private readonly Dictionary<string, string> _assetUrls = new Dictionary<string, string>();
        }
    }
}
