/*
 * Warms caches for the arena. It requests the arena remote resource group, then refreshes and
 * loads every asset in the active chase's dynamic asset bundle. Execute wraps the work so that
 * exceptions reach an empty handler and Unit.Nothing is returned in their place. The cancellation
 * token is checked between network steps instead of being used to stop them.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Common.Command
{
    public class PreloadActiveChaseArenaAssetsCommand : IPreloadActiveChaseArenaAssetsCommand
    {
        private readonly IXHuntService _service;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IXHuntConfigProvider _configProvider;
        private readonly IRemoteAssetsHandler _assetsHandler;

        public PreloadActiveChaseArenaAssetsCommand(IXHuntService service, IDynamicAssetsService assetsService, IXHuntConfigProvider configProvider, IRemoteAssetsHandler assetsHandler)
        {
            _service = service;
            _assetsService = assetsService;
            _configProvider = configProvider;
            _assetsHandler = assetsHandler;
        }

        public Task<Unit> Execute(CancellationToken cancellationToken)
        {
            return Observable
                .FromAsync(() => ExecuteInternal(cancellationToken))
                .Catch(_ => { }, Unit.Nothing, cancellationToken);
        }

        private async Task<Unit> ExecuteInternal(CancellationToken cancellationToken)
        {
            // The remote resource request is not awaited; the dynamic preload starts as soon as
            // the call returns.
            PreloadRemoteAsests();
            await PreloadDynamicAssets(cancellationToken);
            return Unit.Nothing;
        }

        private void PreloadRemoteAsests()
        {
            _assetsHandler.RequestResources("xhunt_arena");
        }

        private async Task<Unit> PreloadDynamicAssets(CancellationToken cancellationToken)
        {
            XHuntActiveChaseBriefDto activeChase = await _service.GetActiveChaseBrief();
            // With no active chase or a cancelled token, the preload ends quietly and caches
            // nothing.
            if (cancellationToken.IsCancellationRequested || activeChase == null)
                return Unit.Nothing;

            // Only the single asset bundle mapped from the chase id is refreshed; the same
            // one-element array is reused for name lookup and loading.
            string assetId = _configProvider.GetAssetId(activeChase.id);
            string[] assetIds = { assetId };
            await _assetsService.UpdateAssetsCacheIfNeeded(assetIds);
            if (cancellationToken.IsCancellationRequested)
                return Unit.Nothing;

            // Starts one cached load per asset name and waits for all of them. The loaded streams
            // are discarded, because only the caching side effect is wanted. The anonymous pairs
            // are projected straight back to their tasks.
            await Task.WhenAll(
                _assetsService
                    .GetAssetNames(assetIds)
                    .Select(an =>
                        new { AssetName = an, AssetTask = _assetsService.GetAssetWithCache<Stream>(assetIds, an, cancellationToken) })
                    .ToArray()
                    .Select(kvp => kvp.AssetTask)
                    .ToArray()
            );
            return Unit.Nothing;
        }
    }
}
