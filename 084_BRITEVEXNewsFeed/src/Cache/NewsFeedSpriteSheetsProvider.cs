/*
 * Supplies the sprite sheet for an image url and shares one load among callers asking for the same
 * url at the same time. GetSpriteSheet keeps running loads in a dictionary under a lock. The load
 * itself marks the url in the cache proxy, returns a cached sheet if there is one, and otherwise
 * waits for the storage monitor, downloads the image through WebImageLoader, saves it and reads it
 * back from the cache. Errors other than cancellation are logged and rethrown to every caller
 * sharing the load.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Linq.Extras;
using Monosyne.Sprite;
using SF.Common;
using SF.Common.Network;
using BRITEVEX.NewsFeed.API.Contracts;
using XLog;

namespace BRITEVEX.NewsFeed.Cache
{
    public class NewsFeedSpriteSheetsProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedImageCacheRepositoryProxy");

        private readonly INewsFeedImagesStorageMonitor _imagesStorageMonitor;
        private readonly WebImageLoader _webImageLoader;
        private readonly NewsFeedImageCacheRepositoryProxy _imagesCache;
        /// <summary>
        /// Maps a url to its running load; an entry stays only until an awaiting call finishes.
        /// </summary>
        private readonly Dictionary<string, Task<SpriteFrameSheet>> _spriteSheetLoads;
        private readonly object _lockObj = new object();

        public NewsFeedSpriteSheetsProvider(
            INewsFeedImagesStorageMonitor imagesStorageMonitor,
            WebImageLoader webImageLoader,
            NewsFeedImageCacheRepositoryProxy imagesCache)
        {
            _imagesStorageMonitor = imagesStorageMonitor;
            _webImageLoader = webImageLoader;
            _imagesCache = imagesCache;
            _spriteSheetLoads = new Dictionary<string, Task<SpriteFrameSheet>>();
        }

        /// <summary>
        /// A caller joining an existing load gets the load started with the first caller's
        /// stopToken, and its own token is not used.
        /// </summary>
        public async Task<SpriteFrameSheet> GetSpriteSheet(string url, CancellationToken stopToken)
        {
            Task<SpriteFrameSheet> spriteSheetLoad;
           
            lock (_lockObj)
            {
                if (!_spriteSheetLoads.TryGetValue(url, out spriteSheetLoad))
                {
                    // Runs inside the lock until its first await, so a cache hit finishes before
                    // the lock is released. An empty url does not throw here: the async method
                    // stores the exception in the task, and it surfaces at the await below.
                    spriteSheetLoad = GetSpriteSheetInternal(url, stopToken);
                    _spriteSheetLoads.Add(url, spriteSheetLoad);
                }
            }

            try
            {
                return await spriteSheetLoad.ConfigureAwait(false);
            }
            finally
            {
                // The entry is removed after every await, success or failure, so a failed load is
                // retried on the next call. This removal happens under the lock, and only for this load.
                lock (_lockObj)
                {
                    Task<SpriteFrameSheet> currentLoad;
                    if (_spriteSheetLoads.TryGetValue(url, out currentLoad) && currentLoad == spriteSheetLoad)
                    {
                        _spriteSheetLoads.Remove(url);
                    }
                }
            }
        }
        
        private async Task<SpriteFrameSheet> GetSpriteSheetInternal(string url, CancellationToken stopToken)
        {
            if (url.IsNullOrEmpty())
            {
                throw new InvalidOperationException("Image url is null or empty");
            }

            // Marking the url before the lookup makes it the newest even on a cache hit, so it is
            // not the next one evicted.
            _imagesCache.ActualizeContent(url);

            SpriteFrameSheet spriteSheet;
            if (_imagesCache.TryGetCached(url, out spriteSheet))
            {
                return spriteSheet;
            }

            try
            {
                await _imagesStorageMonitor.WaitImageInStorage(url, stopToken).ThrowIfCancelled(stopToken).ConfigureAwait(false);
                return await LoadAndSaveSpriteSheet(url, stopToken).ThrowIfCancelled(stopToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error(e.Message + " url: " + url + "\n" + e.StackTrace);
                throw;
            }
        }

        private async Task<SpriteFrameSheet> LoadAndSaveSpriteSheet(string url, CancellationToken stopToken)
        {
            var spriteSheet = await _webImageLoader.LoadAsSpriteFrameSheet(url, stopToken, false, default(TimeSpan)).ConfigureAwait(false);

            if (spriteSheet == null)
            {
                throw new  InvalidOperationException("Failed to load sprite sheet. " + url);
            }

            // The sheet returned is the one read back from the cache after saving; if the cache
            // holds nothing for the url afterwards, this method throws.
            _imagesCache.TrySaveSpriteSheet(url, spriteSheet);
            SpriteFrameSheet outSpriteSheet;
            if (_imagesCache.TryGetCached(url, out outSpriteSheet))
            {
                return outSpriteSheet;
            }

            throw new InvalidOperationException("Unable to receive sprite sheet from cache. " + url);
        }
    }
}
