/*
 * Fetches a profile by calling the game feature API inside an execution block with a
 * recoverable-exception strategy, then converts the returned DTO with the data builder. The
 * one-argument overload requests segments only by sending an empty feature list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Http;
using Core.Utils;
using Newtonsoft.Json;
using SF.Common.Utils;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Api;
using BRITEVEX.Segmentation.Dto;
using BRITEVEX.Segmentation.Settings;

namespace BRITEVEX.Segmentation.Service
{
    public class FeaturesService : IFeaturesService
    {
        private readonly IGameFeatureApi _gameFeatureApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IGameFeatureDataBuilder _featuresDataBuilder;
        private readonly IUserInfoProvider _userInfo;
        private readonly SegmentationSettings _settings;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("FeaturesService");

        public FeaturesService(IGameFeatureApi gameFeatureApi, IExecutionStrategies executionStrategies,
            IGameFeatureDataBuilder featuresDataBuilder, IUserInfoProvider userInfo, SegmentationSettings settings)
        {
            _gameFeatureApi = gameFeatureApi;
            _executionStrategies = executionStrategies;
            _featuresDataBuilder = featuresDataBuilder;
            _userInfo = userInfo;
            _settings = settings;
        }

        /// <inheritdoc/>
        public Task<SegmentationProfile> GetFeatures(IEnumerable<GameFeature> segmentsId)
        {
            return GetFeatures(segmentsId, new string[] {});
        }

        /// <inheritdoc/>
        public async Task<SegmentationProfile> GetFeatures(IEnumerable<GameFeature> segmentsId,
            IEnumerable<string> featuresId)
        {
            // The strategy is given null as its fallback result. A null DTO then reaches
            // BuildFeaturesModel, which returns the empty profile, so callers get a profile
            // instead of an exception for the handled failures.
            var featuresDto = await Exec.AsyncBlock(() => _gameFeatureApi.GetFeatures(segmentsId, featuresId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build()
                .ConfigureAwait(false);

            // Because of ConfigureAwait(false), this conversion may run off the caller's
            // synchronization context.
            return _featuresDataBuilder.BuildFeaturesModel(featuresDto);
        }
    }
}
