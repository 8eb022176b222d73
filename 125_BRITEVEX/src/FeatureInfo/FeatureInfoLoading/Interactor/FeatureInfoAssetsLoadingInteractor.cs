/*
 * Loads the assets a feature info screen needs and writes them into the shared storage. LoadAssets
 * reads a manifest of page resources and resolves each one to an image URL. It queues the images
 * for download and waits for all of them. It then fetches the video URL, and only at the end
 * writes the URLs, the video URL and the page count to the storage interfaces. LoadStaticAssets
 * requests a tag from the remote assets handler and turns a failed request into an exception. Both
 * use the key provider when no tag is given.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using BRITEVEX.DynamicAssets.API;
using BRITEVEX.FeatureInfo.Common.Storage;
using BRITEVEX.FeatureInfo.FeatureInfoLoading.Service;
using BRITEVEX.RemoteResourcesExtensions.Assets;

using SF.Common;
using SF.Common.Network;

using Monosyne.Ext;

namespace BRITEVEX.FeatureInfo.FeatureInfoLoading.Interactor
{
    internal class FeatureInfoAssetsLoadingInteractor : IFeatureInfoAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IContentStorage _contentStorage;
        private readonly IVideoContentStorage _videoContentStorage;
        private readonly IPaginatorStorage _paginatorStorage;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IFeatureInfoAssetKeyProvider _featureInfoAssetKeyProvider;
        private readonly WebImageLoader _webImageLoader;

        public FeatureInfoAssetsLoadingInteractor(IContentStorage contentStorage, 
            IVideoContentStorage videoContentStorage,
            IPaginatorStorage paginatorStorage, 
            IFeatureInfoAssetKeyProvider featureInfoAssetKeyProvider,
            IDynamicAssetsService assetsService,
            IRemoteAssetsHandler remoteAssetsHandler, 
            WebImageLoader webImageLoader)
        {
            _contentStorage = contentStorage;
            _videoContentStorage = videoContentStorage;
            _paginatorStorage = paginatorStorage;
            _assetsService = assetsService;
            _featureInfoAssetKeyProvider = featureInfoAssetKeyProvider;
            _webImageLoader = webImageLoader;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        private const string ManifestAssetName = "feature_info_manifest";
        private const string VideoAssetName = "feature_info_video";

        /// <summary>
        /// Returns false if cancellation is seen at any checkpoint or if the manifest lists no
        /// pages. Storage is written only after every checkpoint passes, so a cancelled load leaves
        /// earlier content in place. Example: pageResources ["p1", "p2"] gives two URLs, MaxPages 2
        /// and true.
        /// </summary>
        public async Task<bool> LoadAssets(string featureInfoId, string assetTag,CancellationToken stopToken)
        {
            // A null or empty tag falls back to the id-based tag, while a whitespace-only tag is
            // used as given.
            var tag = !string.IsNullOrEmpty(assetTag) ? assetTag : _featureInfoAssetKeyProvider.GetAssetTag(featureInfoId);
            var tagArray = new[] { tag };
            var manifest = await _assetsService.GetAssetWithCache<FeatureInfoDto>(tagArray, ManifestAssetName, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            await _assetsService.UpdateAssetsCache(tagArray);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }
            var urls = new List<string>();
            var cacheTasks = new List<Task>();
            var urlList = manifest.pageResources;
            // Each page URL is resolved one at a time, but its image load starts without being
            // awaited, so downloads overlap with the later lookups.
            foreach (var pageResource in urlList)
            {
                var pageUrl = await _assetsService.GetAssetWithCache<string>(tagArray, pageResource, stopToken);
                var task = _webImageLoader.LoadInQueue(pageUrl, stopToken);
                cacheTasks.Add(task);
                if (stopToken.IsCancellationRequested)
                {
                    return false;
                }
                urls.Add(pageUrl);
            }
            // Waits for every queued image. A faulted load comes out here as an exception from
            // WhenAll rather than as a false result.
            await Task.WhenAll(cacheTasks);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            var videoUrl = await _assetsService.GetAssetWithCache<string>(tagArray, VideoAssetName, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            _contentStorage.Content = urls;
            _videoContentStorage.VideoUrl = videoUrl;
            _paginatorStorage.MaxPages = urls.Count;
            return !urls.IsNullOrEmpty();
        }

        /// <summary>
        /// Only a successful request completes with true. A false result from the handler becomes
        /// an exception, so callers see the failure through their error path instead of as a false
        /// value.
        /// </summary>
        public Task<bool> LoadStaticAssets(string staticAssetsTag, CancellationToken stopToken)
        {
            // Unlike LoadAssets, a whitespace-only tag also falls back to the default tag.
            var tag = string.IsNullOrWhiteSpace(staticAssetsTag) ? _featureInfoAssetKeyProvider.GetAssetTag() : staticAssetsTag;
            return _remoteAssetsHandler.RequestAndWait(tag, stopToken).Then(x =>
            {
                if (!x)
                {
                    throw new Exception("Assets didn't load");
                }

                return true;
            }, stopToken);
        }
    }
}
