/*
 * Loads the tutorial screen images for an album and iteration and stores them for the content
 * stage. It first waits for the remote asset group requested under a fixed name, then gets page
 * URLs from the provider, then downloads each image in turn through the web image loader.
 * Cancellation found after any await returns false before storage is touched. The result is true
 * only when at least one stream was loaded.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne.Ext;
using SF.Common.Network;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Storage;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    internal class TutorialAssetsLoadingInteractor : ITutorialAssetsLoadingInteractor
    {
        private readonly WebImageLoader _webImageLoader;
        private readonly IAlbumTutorialDynamicAssetsProvider _tutorialDynamicAssetsProvider;
        private readonly ITutorialScreenStreamStorageMutable _storage;
        private readonly IRemoteAssetsHandler _assetsHandler;


        public TutorialAssetsLoadingInteractor(WebImageLoader webImageLoader, IAlbumTutorialDynamicAssetsProvider tutorialDynamicAssetsProvider, ITutorialScreenStreamStorageMutable storage, IRemoteAssetsHandler assetsManager)
        {
            _webImageLoader = webImageLoader;
            _tutorialDynamicAssetsProvider = tutorialDynamicAssetsProvider;
            _storage = storage;
            _assetsHandler = assetsManager;
        }

        public async Task<bool> LoadAssets(int albumId, int iteration, CancellationToken stopToken)
        {
            // A failed remote asset request and a cancelled token both end loading here with
            // false.
            if (!await _assetsHandler.RequestAndWait("slotocardsv2_tutorial", stopToken) ||
                stopToken.IsCancellationRequested)
            {
                return false;
            }

            var tutorialImages = await _tutorialDynamicAssetsProvider.GetAlbumTutorialPagesUrl(albumId, iteration);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            var resStreams = new List<System.IO.Stream>();
            foreach (var imageUrl in tutorialImages)
            {
                // Null or empty URLs and null streams are skipped, so the list can hold fewer
                // streams than there are pages, in page order.
                if (imageUrl.IsNullOrEmpty())
                {
                    continue;
                }

                // Images are awaited one at a time, so each download starts only after the
                // previous one finishes.
                var loadTask = _webImageLoader.LoadInQueue(imageUrl, stopToken);
                var stream = await loadTask;
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }
                if (stream != null)
                {
                    resStreams.Add(stream);
                }
            }
            // Storage is replaced even when the list is empty, which drops streams from any
            // earlier load.
            _storage.SetStreams(resStreams);

            return !resStreams.IsNullOrEmpty();
        }
    }
}
