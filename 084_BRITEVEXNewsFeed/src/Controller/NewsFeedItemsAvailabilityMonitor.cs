/*
 * Tracks which news feed items are ready to show. Image in-app items count as ready only once the
 * storage monitor contains their URL, and every other item counts as ready at once. The
 * constructor computes the state once, and it is recomputed on each ImageStored event until
 * Dispose unsubscribes. Each pass counts the leading run of available items and raises
 * NewAvailableItemIndex, passing the item's Id, the first time an item is seen as available.
 */
using System;
using BRITEVEX.NewsFeed.API.Contracts;
using BRITEVEX.NewsFeed.Model;

namespace BRITEVEX.NewsFeed.Controller
{
    public class NewsFeedItemsAvailabilityMonitor : IDisposable
    {
        private readonly NewsFeedItemModelBase[] _newsItems;
        private readonly INewsFeedImagesStorageMonitor _storageMonitor;
        /// <summary>
        /// Parallel to _newsItems; entries are only ever set to true, which makes each item's event
        /// fire once.
        /// </summary>
        private readonly bool[] _availabilityMap;
        
        private int _availableInARowCount;
        
        /// <summary>
        /// The no-op default handler lets the event be raised without a null check.
        /// </summary>
        public event Action<int> NewAvailableItemIndex = (a) => { };

        public NewsFeedItemsAvailabilityMonitor(NewsFeedItemModelBase[] newsItems, INewsFeedImagesStorageMonitor storageMonitor)
        {
            _newsItems = newsItems;
            _storageMonitor = storageMonitor;
            
            _availabilityMap = new bool[_newsItems.Length];
            // This first pass runs before any caller can subscribe, so items already available now
            // are marked without reaching outside handlers.
            ActualizeAvailableInARowCount();
            
            _storageMonitor.ImageStored += OnImageStored;
        }

        public int AvailableInARowCount => _availableInARowCount;

        public bool IsItemAvailable(NewsFeedItemModelBase item)
        {
            if (item is NewsFeedImageInAppItemModel itemImageInApp)
            {
                return _storageMonitor.Contains(itemImageInApp.Url);
            }

            return true;
        }
        
        private void ActualizeAvailableInARowCount()
        {
            var streakIsActive = true;
            var availableInARowCount = 0;

            for (var i = 0; i < _newsItems.Length; i++)
            {
                var newsItem = _newsItems[i];
                if (!IsItemAvailable(newsItem))
                {
                    // A gap ends the streak, but later items are still marked and reported: with
                    // availability [yes, no, yes] the count is 1 and the first and third items are
                    // both reported.
                    streakIsActive = false;
                    continue;
                }

                if (streakIsActive)
                {
                    availableInARowCount++;
                }

                if (!_availabilityMap[i])
                {
                    NewAvailableItemIndex(newsItem.Id);
                }

                _availabilityMap[i] = true;
            }

            _availableInARowCount = availableInARowCount;
        }

        private void OnImageStored(string url)
        {
            ActualizeAvailableInARowCount();
        }

        public void Dispose()
        {
            _storageMonitor.ImageStored -= OnImageStored;
        }
    }
}
