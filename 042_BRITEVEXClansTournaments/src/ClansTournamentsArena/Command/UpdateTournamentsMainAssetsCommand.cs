/*
 * Loads the tournament main text assets for one asset id and passes the resulting dictionary to
 * the assets storage. An empty id, cancellation, or a null or empty dictionary each return false
 * and leave the storage untouched. It is called with the tournament model's AssetId during the
 * arena info refresh.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.ClansTournaments.Common.Config;
using BRITEVEX.ClansTournaments.Common.Storage;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Command
{
    public class UpdateTournamentsMainAssetsCommand : IUpdateTournamentsMainAssetsCommand
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("UpdateTournamentsMainAssetsCommand");
        
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IClansTournamentStorageAssetsMutable _assetsStorageMutable;

        public UpdateTournamentsMainAssetsCommand(
            IDynamicAssetsService dynamicAssetsService,
            IClansTournamentStorageAssetsMutable assetsStorageMutable
        )
        {
            _dynamicAssetsService = dynamicAssetsService;
            _assetsStorageMutable = assetsStorageMutable;
        }

        public async Task<bool> Execute(string mainAssetId, CancellationToken stopToken)
        {
            if (string.IsNullOrEmpty(mainAssetId))
            {
                Log.Error("Failed to UpdateTournamentsMainAssets. mainAssetId IsNullOrEmpty.");
                return false;
            }
            
            // cacheEvenCanceled is false here, unlike the reward custom images fetch, which passes
            // true.
            var assets = await _dynamicAssetsService.GetTextAssetsWithCache(
                mainAssetId,
                ClansTournamentsAssetsConst.TournamentMainAssets,
                stopToken,
                cacheEvenCanceled: false
            );
            // Cancellation is checked before the content, so a stopped run never updates storage,
            // even with data in hand.
            if (stopToken.IsCancellationRequested)
            {
                Log.Error("Failed to UpdateTournamentsMainAssets. stopToken.IsCancellationRequested.");
                return false;
            }

            if (assets.IsNullOrEmpty())
            {
                Log.Error("Failed to UpdateTournamentsMainAssets. assets dictionary IsNullOrEmpty.");
                return false;
            }
            
            // The storage receives the dictionary only after every check has passed. The method
            // returns true without checking the outcome of UpdateAssets.
            _assetsStorageMutable.UpdateAssets(assets);
            return true;
        }
    }
}
