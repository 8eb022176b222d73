/*
 * Resolves icon nodes for pairs of a sku model and an asset id. ProvideWithCreate asks the custom
 * asset provider for one URL per asset id and sends the skus that got no URL to the SkuHandler
 * icon provider. At the same time, CreateImages builds nodes from the URLs, and the two results
 * are merged by position. CreateImages reuses sprite sheets the assets storage already holds for a
 * URL, downloads the rest and stores the new sheets there. It registers every node and stream with
 * the disposable storage, which owns their release. Cancellation, a missing stream or a bad result
 * from either source makes the whole call return null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.View.Sprite;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SkuHandler.API.Provider;
using BRITEVEX.XHunt.Arena.Model;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Storage;
using XLog;

namespace BRITEVEX.XHunt.Common.Interactor
{
    public class XHuntCustomSkuIconProvider : IXHuntCustomSkuIconProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(XHuntCustomSkuIconProvider));

        private readonly ISkuIconProvider _skuIconProvider;
        private readonly IXHuntCustomSkuAssetProvider _customSkuAssetProvider;
        private readonly IXHuntConfigProvider _configProvider;
        private readonly IXHuntAssetsStorageMutable _assetsStorage;
        private readonly Game _game;
        private readonly IWebImageLoader _imageLoader;
        private readonly ISpriteFrameSheetFactory _spriteSheetFactory;
        private readonly IXHuntDisposableStorage _storage;

        public XHuntCustomSkuIconProvider(
            ISkuIconProvider skuIconProvider,
            IXHuntCustomSkuAssetProvider customSkuAssetProvider,
            IXHuntConfigProvider configProvider,
            Game game,
            IWebImageLoader imageLoader,
            ISpriteFrameSheetFactory spriteSheetFactory,
            IXHuntAssetsStorageMutable assetsStorage,
            IXHuntDisposableStorage storage)
        {
            _skuIconProvider = skuIconProvider;
            _customSkuAssetProvider = customSkuAssetProvider;
            _configProvider = configProvider;
            _game = game;
            _imageLoader = imageLoader;
            _spriteSheetFactory = spriteSheetFactory;
            _assetsStorage = assetsStorage;
            _storage = storage;
        }

        public async Task<AbstractNode[]> ProvideWithCreate(Tuple<BundleSkuUnitModel, string>[] pairs, string huntId,
            CancellationToken token = default)
        {
            //Get Urls from custom source
            string[] skuAssetIds = pairs.Select(pair => pair.Item2).ToArray();

            var urls = await _customSkuAssetProvider.GetSkuIconUrls(huntId, skuAssetIds, token);
            if (token.IsCancellationRequested) return null;

            //Get sku models that didnt get custom urls

            int[] indices = new int[urls.Length];
            // Keeps the position of each pair without a URL; e.g. URLs [u0, null, u2] give indices
            // [-1, 1, -1], filtered to [1], so only the second sku goes to the SkuHandler.
            for (var i = 0; i < pairs.Length; ++i)
            {
                bool needProvideFromSkuHandler = (urls[i] == null);
                indices[i] = needProvideFromSkuHandler ? i : -1;
            }

            indices = indices.Where(i => i >= 0).ToArray();
            var skus = indices.Select(i => pairs[i].Item1).ToArray();

            //Get icons from the SkuHandler
            string skuIconAssetId = _configProvider.GetSkuIconsAssetId(huntId);
            var skuHandlerImagesTask = _skuIconProvider.ProvideWithCreate(skus, skuIconAssetId, token);

            //Get icons from the given urls
            var imagesTask = CreateImages(urls, token);

            // Both loads run concurrently; a null or wrongly sized result from either side aborts
            // the whole request.
            await Task.WhenAll(skuHandlerImagesTask, imagesTask);
            if (token.IsCancellationRequested) return null;

            var skuHandlerImages = skuHandlerImagesTask.Result;
            var images = imagesTask.Result;
            if (skuHandlerImages == null || skuHandlerImages.Length != skus.Length)
            {
                Log.Error("Cant load sku icons from SkuHandler");
                return null;
            }

            if (images == null || images.Length != urls.Length)
            {
                Log.Error("Cant load icons by urls");
                return null;
            }

            //Merge provide
            for (var i = 0; i < indices.Length; ++i)
            {
                // Puts the i-th SkuHandler icon into the slot of the pair it came from; in the
                // example above images[1] receives skuHandlerImages[0].
                images[indices[i]] = skuHandlerImages[i];
            }

            // Drops slots that are still null, so the result can be shorter than pairs and no
            // longer matches them one to one.
            return images.Where(elem => elem != null).ToArray();
        }

        /// <summary>
        /// Returns one entry per URL in the same order, with null where the URL is null, or null
        /// overall on cancellation or when any download gave no stream.
        /// </summary>
        private async Task<AbstractNode[]> CreateImages(string[] urls, CancellationToken token)
        {
            var pairs = new List<Tuple<SpriteFrameSheetReferenceNode, Task<Stream>>>();
            foreach (string url in urls)
            {
                if (url == null)
                {
                    // The placeholder keeps pairs aligned with urls so indexCounter below maps
                    // back to the right URL.
                    pairs.Add(null);
                    continue;
                }

                var node = new SpriteFrameSheetReferenceNode(_game);

                // The node goes to the disposable storage as soon as it is created, so that
                // storage releases it even when this method later returns null.
                var disposer = new AbstractNodeDisposer(node);
                _storage.Add(disposer);

                Task<Stream> loadTask = null;

                var asset = _assetsStorage.GetAsset(url);
                if (asset != null)
                {
                    //provide in sync because no await occurs before the return from this method
                    //so the client sees all nodes at once
                    node.SetSpriteFrameSheet(asset.Sprite);
                }
                else
                {
                    // Only URLs missing from the assets storage are downloaded; loadTask stays
                    // null for cached ones, so the wait and the sprite-sheet loop skip them.
                    loadTask = _imageLoader.LoadInQueue(url, token);
                }

                var pair = Tuple.Create<SpriteFrameSheetReferenceNode, Task<Stream>>(node, loadTask);

                pairs.Add(pair);
            }

            await Task.WhenAll(pairs.Where(p => (p?.Item2 != null)).Select(p => p.Item2));

            if (token.IsCancellationRequested)
            {
                // Downloaded streams still go to the disposable storage so they are released.
                foreach (var p in pairs)
                {
                    if (p?.Item2?.Result != null) _storage.Add(p.Item2.Result);
                }
                return null;
            }

            var assets = new List<XHuntAssetInfo>();
            // Starts at -1 and is raised before any skip, so it always equals the current position
            // in pairs and urls.
            var indexCounter = -1;
            var fail = false;
            foreach (var pair in pairs)
            {
                indexCounter += 1;

                if (pair?.Item2 == null) continue;

                // A missing stream marks failure, but the loop goes on, so sheets that did load
                // are still cached by SetAssets before the null return.
                if (pair.Item2.Result == null)
                {
                    fail = true;
                    continue;
                }

                _storage.Add(pair.Item2.Result);

                var spriteSheet = _spriteSheetFactory.Create(pair.Item2.Result);
                assets.Add(new XHuntAssetInfo(urls[indexCounter], spriteSheet));
                pair.Item1.SetSpriteFrameSheet(spriteSheet);
            }

            _assetsStorage.SetAssets(assets);

            if (fail) return null;


            foreach (var pair in pairs)
            {
                if ((pair != null))
                {
                    //Make nodes bounding rect setup to avoid glitches on the sprite loading in a runtime
                    var texture = pair.Item1.SpriteRenderer.SpriteFrameSheet.Texture;
                    // Every non-null node has a sheet by now, from the cache or from a download,
                    // because a missing download has already returned null.
                    pair.Item1.BoundingRect = new Rectangle(0, 0, texture.Width, texture.Height);
                }
            }

            // Null slots cast to null, so the array keeps the length of urls, which the length
            // check in ProvideWithCreate requires.
            return pairs.Select(p => (AbstractNode)p?.Item1).ToArray();
        }
    }

    /// <summary>
    /// Wraps a node so it can be kept as an IDisposable; Dispose acts at most once and detaches the
    /// node before disposing it.
    /// </summary>
    internal class AbstractNodeDisposer : IDisposable
    {
        AbstractNode _node;

        public AbstractNodeDisposer(AbstractNode node)
        {
            _node = node;
        }

        public void Dispose()
        {
            var node = _node;
            if (node == null) return;
            // Clearing the field first makes any later Dispose call return at once.
            _node = null;

            if (node.IsDisposed) return;

            // Only a ContainerNode parent is asked to remove the node; a parent of another type
            // leaves it attached during disposal.
            if ((node.Parent != null))
            {
                (node.Parent as ContainerNode)?.RemoveChild(node);
            }

            node.Dispose();
        }
    }
}
