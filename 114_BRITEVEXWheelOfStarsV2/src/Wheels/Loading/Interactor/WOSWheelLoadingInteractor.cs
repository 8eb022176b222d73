/*
 * Preloads every reward image URL from the inner and outer asset manifests concurrently and
 * reports true only when every load reports success. Each URL gets its own WebImageCachedNode,
 * whose load events complete a TaskCompletionSource. URLs already in the image cache under the
 * view's key complete at once. With empty manifests there are no tasks, so the result is true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Network;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.WheelOfStarsV2.Common.Storage;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Loading.Interactor
{
    internal class WOSWheelLoadingInteractor : IWOSWheelLoadingInteractor
    {
        private readonly IGameStateStorage _gameStateStorage;
        private readonly Game _game;
        private readonly IWebImageLoader _webImageLoader;

        public WOSWheelLoadingInteractor(IGameStateStorage gameStateStorage, Game game, IWebImageLoader webImageLoader)
        {
            _gameStateStorage = gameStateStorage;
            _game = game;
            _webImageLoader = webImageLoader;
        }

        public async Task<bool> LoadImages()
        {
            var imageUrlsInner = _gameStateStorage.AssetsManifestModel.InnerWheelRewardAssetManifestModels.Select(x => x.RewardUrl);
            var imageUrlsOuter = _gameStateStorage.AssetsManifestModel.OuterWheelRewardAssetManifestModels.Select(x => x.RewardUrl);;
            
            var urls = new List<string>(imageUrlsInner);
            urls.AddRange(imageUrlsOuter);
            //preload
            var loadingTasks = urls.Select(LoadImage).ToList();
            await Task.WhenAll(loadingTasks);

            // Results are read only after WhenAll has finished, so Result does not block here.
            return loadingTasks.All(x => x.Result);
        }

        private Task<bool> LoadImage(string url)
        {
            //if was loaded - return after immediately
            if (ImageCacheRepository.GetInstance()
                .TryGetCache(url, "WOSWheelView", out var _)) return Task.FromResult(true);

            var t = new TaskCompletionSource<bool>();
            
            var webImageCachedNode = new WebImageCachedNode(_game, _webImageLoader, true);
            // Both handlers are attached before LoadAsync so an event raised during that call
            // still completes the task.
            webImageCachedNode.Loaded += Handle;
            
            webImageCachedNode.LoadedFromCache += HandleFromCache;
            
            void Handle(bool value)
            {
                // Clean detaches both handlers, so only the first of the two events completes the
                // source.
                Clean();
                t.SetResult(value);
            }

            void HandleFromCache()
            { 
                Clean();
                t.SetResult(true);
            }
            
            void Clean()
            {
                webImageCachedNode.Loaded -= Handle;
                webImageCachedNode.LoadedFromCache -= HandleFromCache;
            }
            
            webImageCachedNode.LoadAsync(url, "WOSWheelView");
            
            return t.Task;
        }
    }
}
