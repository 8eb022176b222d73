/*
 * Keeps assets by string key, and the first registration wins: later Register calls for an
 * existing key leave the stored asset unchanged.
 */
using System.Collections.Generic;

namespace BRITEVEX.SkuHandler.Assets.Storage
{
    public class SkuAssetStorage<TAsset>
    {
        protected readonly Dictionary<string, TAsset> _assets = new Dictionary<string, TAsset>();

        public void Register(string key, TAsset asset)
        {
            if (_assets.ContainsKey(key))
            {
                return;
            }

            _assets[key] = asset;
        }

        public bool TryGet(string key, out TAsset stream)
        {
            return _assets.TryGetValue(key, out stream);
        }
    }
}
