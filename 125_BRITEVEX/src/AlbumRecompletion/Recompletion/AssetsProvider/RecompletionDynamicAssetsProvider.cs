/*
 * Looks up the recompletion screens' text assets through the dynamic assets service, using one
 * shared asset id and a separate entry name for each. Each public getter pairs that id with its
 * own name constant and returns the service's task unchanged, so callers await a string such as a
 * content or screen URL. Nothing is stored in this class, and any caching happens inside
 * GetTextAssetWithCache.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.AlbumRecompletion.Recompletion.AssetsProvider
{
    internal class RecompletionDynamicAssetsProvider : IRecompletionDynamicAssetsProvider
    {
        /// <summary>
        /// Every lookup below uses this id, and the name constants pick entries within it.
        /// </summary>
        private const string RecompletionAssetsId = "AlbumRecompletion";
        private const string IntroContentAssetName = "AlbumRecompletionIntroContent";
        private const string IntroTitleAssetName = "AlbumRecompletionIntroTitle";
        private const string RecompletionContentAssetName = "AlbumRecompletionRecompletionContent";
        private const string RecompletionTitleAssetName = "AlbumRecompletionRecompletionTitle";
        private const string RewardTitleAssetName = "AlbumRecompletionRewardTitle";
        private const string HowToScreenAssetName = "AlbumRecompletionHowToScreen";

        private readonly IDynamicAssetsService _dynamicAssetsService;

        public RecompletionDynamicAssetsProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public Task<string> GetIntroContentUrl()
        {
            return GetAssetUrl(RecompletionAssetsId, IntroContentAssetName);
        }

        public Task<string> GetIntroTitleUrl()
        {
            return GetAssetUrl(RecompletionAssetsId, IntroTitleAssetName);
        }

        public Task<string> GetRecompletionContentUrl()
        {
            return GetAssetUrl(RecompletionAssetsId, RecompletionContentAssetName);
        }

        public Task<string> GetRecompletionTitleUrl()
        {
            return GetAssetUrl(RecompletionAssetsId, RecompletionTitleAssetName);
        }

        public Task<string> GetRewardTitleUrl()
        {
            return GetAssetUrl(RecompletionAssetsId, RewardTitleAssetName);
        }

        public Task<string> GetHowToScreenUrl()
        {
            return GetAssetUrl(RecompletionAssetsId, HowToScreenAssetName);
        }

        /// <summary>
        /// All six getters go through this method, so a change to how lookups are made touches only
        /// this line.
        /// </summary>
        private Task<string> GetAssetUrl(string assetId, string assetName)
        {
            return _dynamicAssetsService.GetTextAssetWithCache(assetId, assetName);
        }
    }
}
