/*
 * Loads sprite sheets from the dynamic assets service into the assets storage and serves them by
 * asset name. InitializeAssetsWithCache loads every name the service lists for the asset id, while
 * InitializeAssets loads only the names given. Both refresh the service cache first and return
 * false on cancellation. InitializeAssetsInternal then fetches all names concurrently, turns each
 * stream into a sprite sheet, stores the whole batch and returns true.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Graphics;
using Monosyne.Sprite;
using SF.Common.View.ParallaxLayout;
using SF.Common.View.Sprite;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.XHunt.Arena.Model;
using BRITEVEX.XHunt.Common.Storage;

namespace BRITEVEX.XHunt.Common.Interactor
{
    public class XHuntDynamicAssetProvider : IXHuntDynamicAssetProvider, IParallaxAssetProvider
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly IXHuntAssetsStorageMutable _storage;
        private readonly ISpriteFrameSheetFactory _spriteSheetFactory;

        public XHuntDynamicAssetProvider(IDynamicAssetsService assetsService,
            IXHuntAssetsStorageMutable storage, ISpriteFrameSheetFactory spriteSheetFactory)
        {
            _assetsService = assetsService;
            _storage = storage;
            _spriteSheetFactory = spriteSheetFactory;
        }

        public async Task<bool> InitializeAssetsWithCache(string assetId, CancellationToken cancellationToken)
        {
            string[] assetIds = {assetId};
            // The refresh call takes no token, so cancellation is only seen after it finishes.
            await _assetsService.UpdateAssetsCacheIfNeeded(assetIds);
            if (cancellationToken.IsCancellationRequested) return false;

            string[] assetNames = _assetsService.GetAssetNames(assetIds);

            return await InitializeAssetsInternal(assetIds, assetNames, cancellationToken);
        }

        public async Task<bool> InitializeAssets(string assetId, string[] assetNames,
            CancellationToken cancellationToken)
        {
            string[] assetIds = {assetId};
            await _assetsService.UpdateAssetsCacheIfNeeded(assetIds);
            if (cancellationToken.IsCancellationRequested) return false;

            return await InitializeAssetsInternal(assetIds, assetNames, cancellationToken);
        }

        private async Task<bool> InitializeAssetsInternal(string[] assetIds, string[] assetNames,
            CancellationToken cancellationToken)
        {
            // Each entry pairs a name with its fetch task, so results can be matched back to their
            // names after the joint wait.
            var assetsLoadingTaskMap = assetNames
                .Select(an => new KeyValuePair<string, Task<Stream>>(an,
                    _assetsService.GetAssetWithCache<Stream>(assetIds, an, cancellationToken))).ToArray();

            await Task.WhenAll(assetsLoadingTaskMap.Select(kvp => kvp.Value).ToArray());
            if (cancellationToken.IsCancellationRequested) return false;

            var assets = assetsLoadingTaskMap.Select(kvp => CreateAssetInfo(kvp.Key, kvp.Value.Result)).ToList();

            // Each sheet is stored under its asset name, which GetSprite later uses as the lookup
            // key.
            _storage.SetAssets(assets);

            return true;
        }

        private XHuntAssetInfo CreateAssetInfo(string assetName, Stream stream)
        {
            var sprite = _spriteSheetFactory.Create(stream);
            return new XHuntAssetInfo(assetName, sprite);
        }

        public SpriteFrameSheet GetSprite(string assetName)
        {
            // Returns null for a name that was never stored.
            return _storage.GetAsset(assetName)?.Sprite;
        }

        /// <summary>
        /// Returns the same sheet as GetSprite for the same name.
        /// </summary>
        public SpriteFrameSheet GetImage(string assetName)
        {
            return GetSprite(assetName);
        }
    }
}
