/*
 * Loads named text assets for a message's asset id through the dynamic assets service and wraps
 * them in a WallMessageAssetsModel. The service's cached lookup is used. A missing asset id, or a
 * result that is null or empty, is logged and returned as the shared Empty model. Callers
 * therefore get either a filled model or Empty.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.Provider
{
    /// <summary>
    /// Asks the dynamic assets service for the text assets of a given assetId
    /// </summary>
    public class WallMessageAssetsProvider : IWallMessageAssetsProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallMessageAssetsProvider));
        
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public WallMessageAssetsProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }
        
        public async Task<WallMessageAssetsModel> PrepareAssets(GettingWallMessageDto messageDto, string[] assetsNames,
            bool skipMissingAssets = false)
        {
            // Checked first, so the service is never called with a null or empty asset id.
            if (string.IsNullOrEmpty(messageDto.assetId))
            {
                Log.Error("Failed to build Model. GettingWallMessageDto assetId missed.");
                return WallMessageAssetsModel.Empty;
            }
            
            // CancellationToken.None means this load cannot be cancelled from here.
            // skipMissingAssets is passed through unchanged, and its default is false.
            var messageAssets = await _dynamicAssetsService
                .GetTextAssetsWithCache(messageDto.assetId, assetsNames, CancellationToken.None, skipMissingAssets);

            // Both a null result and an empty collection count as a failed load.
            if (messageAssets.IsNullOrEmpty())
            {
                Log.Error($"Failed to build Model. AssetsId {messageDto.assetId} can not be loaded.");
                return WallMessageAssetsModel.Empty;
            }

            return new WallMessageAssetsModel(messageAssets);
        }
    }
}
