/*
 * Adds setting all trigger asset info at once from a string-keyed dictionary.
 */
using System.Collections.Generic;
using BRITEVEX.XHunt.Triggers.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntTriggersAssetStorageMutable : IXHuntTriggersAssetStorage
    {
        void SetAssets(Dictionary<string, XHuntTriggersAssetInfo> assets);
    }
}
