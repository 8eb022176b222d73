/*
 * Wraps the shared ImageCacheRepository instance for the news feed scope and caps how many image
 * urls stay cached. ActualizeContent keeps urls in least-recently-used order and removes the
 * oldest from the cache once more than three are tracked. Lookups and saves go to the same scope
 * under one lock, and Clear drops the whole scope.
 */
using System.Collections.Generic;
using Monosyne.Sprite;
using SF.Common.UI.Controls.V3.WebImageCachedNode;

namespace BRITEVEX.NewsFeed.Cache
{
    public class NewsFeedImageCacheRepositoryProxy
    {
        /// <summary>
        /// A fourth distinct url evicts the oldest one from the cache.
        /// </summary>
        private const int MaxActiveImages = 3;

        private readonly ImageCacheRepository _imageCacheRepository;
        private readonly LinkedList<string> _activeImages;
        private readonly object _lockObj = new object();

        public NewsFeedImageCacheRepositoryProxy()
        {
            _imageCacheRepository = ImageCacheRepository.GetInstance();
            _activeImages = new LinkedList<string>();
        }

        public void ActualizeContent(string url)
        {
            lock (_lockObj)
            {
                // Remove and then AddLast moves a repeated url to the newest end, so a url is
                // never counted twice. Example: with A, B, C tracked, actualizing D gives A, B, C,
                // D; the count 4 is over 3, so A is dropped from the list and removed from the
                // cache.
                _activeImages.Remove(url);
                _activeImages.AddLast(url);

                if (_activeImages.Count > MaxActiveImages)
                {
                    var last = _activeImages.First.Value;
                    _activeImages.RemoveFirst();

                    _imageCacheRepository.RemoveItem(last, NewsFeedCacheScope.Id);
                }
            }
        }

        public bool TryGetCached(string url, out SpriteFrameSheet spriteSheet)
        {
            lock (_lockObj)
            {
                ImageCacheItem cacheItem;
                if (_imageCacheRepository.TryGetCache(url, NewsFeedCacheScope.Id, out cacheItem))
                {
                    spriteSheet = cacheItem.SpriteFrameSheet;
                    return true;
                }
            }

            spriteSheet = null;
            return false;
        }

        /// <summary>
        /// Saving does not add the url to the tracked list; only ActualizeContent does, so the cap
        /// applies to urls passed through it.
        /// </summary>
        public void TrySaveSpriteSheet(string url, SpriteFrameSheet spriteSheet)
        {
            lock (_lockObj)
                _imageCacheRepository.TryAddItem(url, NewsFeedCacheScope.Id, spriteSheet, true);
        }

        /// <summary>
        /// Removes every image saved under the scope, not only the tracked ones.
        /// </summary>
        public void Clear()
        {
            _activeImages.Clear();
            _imageCacheRepository.RemoveScope(NewsFeedCacheScope.Id);
        }
    }
}
