/*
 * Fetches named text assets for an asset id through the dynamic assets service, then writes each
 * into mascot storage under its name. It returns null and stores nothing when inputs are empty,
 * the token is cancelled, the result is empty or any value is null. Storage is therefore only
 * updated from a result with no null values.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common.Utils;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Provider
{
    internal class MascotAssetsProvider: IMascotAssetsProvider
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly IClansMascotStorageMutable _storageMutable;
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotAssetsProvider");

        public MascotAssetsProvider(IDynamicAssetsService assetsService, IClansMascotStorageMutable storageMutable)
        {
            _assetsService = assetsService;
            _storageMutable = storageMutable;
        }
        
        public async Task<Dictionary<string, string>> GetTextAssets(string assetId, string[] assetNames, CancellationToken stopToken)
        {
            // Validation happens before any request is made, and failure gives callers null rather
            // than an empty dictionary.
            if (assetId.IsNullOrEmpty() ||  assetNames.IsNullOrEmpty())
            {
                Log.Error("Can not update assets for ClansMascotInfo, because assetId or assetNames IsNullOrEmpty");
                return null;
            }
            
            var result = await _assetsService.GetTextAssetsWithCache(assetId, assetNames, stopToken);
            
            // Cancellation is checked after the await, so a result that already arrived is still
            // discarded if the token fired meanwhile.
            if (stopToken.IsCancellationRequested || result.Count == 0 || result.ContainsValue(null))
            {
                Log.Warn("Can not update assets for ClansMascotInfo.");
                return null;
            }
            
            // Each key is passed to storage as the asset name, in dictionary enumeration order.
            result.Each(asset =>
                {
                    _storageMutable.UpdateClansMascotAssets(asset.Key, asset.Value);
                }
            );

            return result;
        }
    }
}
