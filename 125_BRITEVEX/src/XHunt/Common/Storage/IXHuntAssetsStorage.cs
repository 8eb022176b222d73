/*
 * Read-only lookup of hunt asset info by asset name.
 */
using BRITEVEX.XHunt.Arena.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntAssetsStorage
    {
        XHuntAssetInfo GetAsset(string assetName);
    }
}
