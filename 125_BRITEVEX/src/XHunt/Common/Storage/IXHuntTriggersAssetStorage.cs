/*
 * Read-only lookup of trigger asset info by asset name.
 */
using BRITEVEX.XHunt.Triggers.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntTriggersAssetStorage
    {
        XHuntTriggersAssetInfo GetAsset(string assetName);
    }
}
