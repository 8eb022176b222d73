/*
 * Resolves the running story's media from the dynamic-assets service. Each getter first asks the
 * hidden-object service for the story info and uses its asset id as the pack id. It then fetches a
 * named asset from that pack through the cache, where the name is a fixed prefix plus a value.
 * When the info is missing, the getter returns null without calling the assets service.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.HiddenObject.Service;

namespace BRITEVEX.HiddenObject.Common
{
    /// <summary>
    /// The running story's dynamic assets (its videos and Lucy's picture), from the asset pack the story info names.
    /// </summary>
    public class HiddenObjectDynamicAssetsProvider
    {
        private const string LucyImageAssetName = "HO_Lucy";
        private const string VideoAssetNamePrefix = "HO_Video_";
        private const string CustomRewardAssetNamePrefix = "HO_CustomReward_";

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IHiddenObjectService _hiddenObjectService;

        public HiddenObjectDynamicAssetsProvider(IDynamicAssetsService dynamicAssetsService, IHiddenObjectService hiddenObjectService)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _hiddenObjectService = hiddenObjectService;
        }

        /// <summary>True when the server names the story's asset pack.</summary>
        public async Task<bool> CanProvide()
        {
            var storyInfo = await _hiddenObjectService.GetStoryInfo();
            // CanProvide requires the info to be non-null and non-empty, with a non-empty asset
            // id. The getters below check only for a null id, so an empty id still reaches the
            // assets service.
            return storyInfo != null && !storyInfo.IsEmpty && !string.IsNullOrEmpty(storyInfo.StoryAssetId);
        }

        public async Task<string> GetVideoUrl(VideoType videoType, CancellationToken token)
        {
            var assetId = await GetAssetId();
            // The asset name is the prefix followed by the enum value's name, e.g.
            // VideoType.StoryStart gives "HO_Video_StoryStart".
            return assetId == null ? null : await _dynamicAssetsService.GetMediaUrlAssetWithCache(assetId, VideoAssetNamePrefix + videoType, token);
        }

        public async Task<Stream> GetLucyImageStream(CancellationToken token)
        {
            var assetId = await GetAssetId();
            return assetId == null ? null : await _dynamicAssetsService.GetMediaAssetWithCache(assetId, LucyImageAssetName, token);
        }

        /// <summary>The picture of the reward for the story's cycle (its number names the asset).</summary>
        public async Task<Stream> GetCustomRewardImageStream(long cycleNumber, CancellationToken token)
        {
            var assetId = await GetAssetId();
            // The cycle number is appended in decimal, e.g. cycle 3 gives "HO_CustomReward_3".
            return assetId == null ? null : await _dynamicAssetsService.GetMediaAssetWithCache(assetId, CustomRewardAssetNamePrefix + cycleNumber, token);
        }

        private async Task<string> GetAssetId()
        {
            // Null info gives a null id, which each getter turns into a null result.
            var storyInfo = await _hiddenObjectService.GetStoryInfo();
            return storyInfo?.StoryAssetId;
        }
    }
}
