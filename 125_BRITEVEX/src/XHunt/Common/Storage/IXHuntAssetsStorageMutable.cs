/*
 * Adds bulk setting of asset info to the read-only asset lookup.
 */
using System.Collections.Generic;
using BRITEVEX.XHunt.Arena.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntAssetsStorageMutable : IXHuntAssetsStorage
    {
        void SetAssets(IEnumerable<XHuntAssetInfo> assets);
    }
}
