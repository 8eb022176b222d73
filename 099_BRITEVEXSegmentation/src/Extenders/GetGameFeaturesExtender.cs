/*
 * A task-result node that requests every GameFeature segment and every known feature string id
 * from the server and publishes the resulting profile under the key "SegmentationProfile".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Logging;
using SF.Common.Utils.TaskResultNode;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Service;

namespace BRITEVEX.Segmentation.Extenders
{
    public class GetGameFeaturesExtender : TaskResultNodeBase
    {
        private readonly IFeaturesService _featureService;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("GetGameFeaturesExtender");

        public GetGameFeaturesExtender(IFeaturesService featureService)
        {
            _featureService = featureService;
        }

        private async Task<SegmentationProfile> GetFeaturesTask()
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Get list of features");
            return await _featureService.GetFeatures(
                Enum.GetValues(typeof(GameFeature)).Cast<GameFeature>(),
                GameFeatureString.Features.Select(f => f.Id));
        }

        public override async Task Execute()
        {
            var featureList = await GetFeaturesTask();
            // Later nodes read the profile by this exact key, as SaveGameFeaturesExtender does, so
            // the name must match across nodes.
            SetResult("SegmentationProfile", featureList);
        }
    }
}
