/*
 * Returns the news ids set up for inner circle users, read from a dynamic asset. When the inner
 * circle is not available, the asset comes back null, or its id list is null or empty, an empty
 * array is returned instead, so callers never get null from this path.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.NewsFeed.Command
{
    public class NewsFeedGetInnerCircleIdsCommand
    {
        /// <summary>
        /// Key and name together select the config asset asked for from the dynamic assets service.
        /// </summary>
        private const string AssetKey = "newsFeedInnerCircleConfig";
        private const string AssetName = "newsIndication";

        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        private readonly IDynamicAssetsService _dynamicAssetsService;

        public NewsFeedGetInnerCircleIdsCommand(
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IDynamicAssetsService dynamicAssetsService)
        {
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<long[]> Execute(CancellationToken token)
        {
            if (_innerCircleAvailableSettings.IsAvailable)
            {
                var config = await _dynamicAssetsService.GetAsset<NewsFeedInnerCircleConfigModel>(new[] { AssetKey }, AssetName, token);
                if (config != null && !config.innerCircleNewsIds.IsNullOrEmpty())
                {
                    return config.innerCircleNewsIds;
                }
            }

            return Array<long>.Empty;
        }
    }
}
