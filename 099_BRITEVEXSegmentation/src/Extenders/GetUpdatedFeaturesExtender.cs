/*
 * A task-result node that refetches only a small set of updatable segments and feature ids and
 * folds the answer into the stored profile. Only ids in the supported sets may be added or
 * removed, and every other id in the current profile is kept as is. The differences are reported
 * as one analytics event. If WithRoom sets any room other than None, no request is made and the
 * current profile is passed on unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.Utils.TaskResultNode;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Service;

namespace BRITEVEX.Segmentation.Extenders
{
    public class GetUpdatedFeaturesExtender : TaskResultNodeBase
    {
        public GetUpdatedFeaturesExtender(IFeaturesService featureService, FeaturesStorage featuresStorage, SlotomaniaAnalytics analytics, IGameFeatureDataBuilder featureDataBuilder)
        {
            _featureService = featureService;
            _featuresStorage = featuresStorage;
            _analytics = analytics;
            _featureDataBuilder = featureDataBuilder;
        }

        public override async Task Execute()
        {
            var newProfile = await GetFeaturesTask();
            var updatedProfile = GetUpdatedFeaturesModel(newProfile);
            SetResult("SegmentationProfile", updatedProfile);
        }

        /// <summary>
        /// Call this before Execute, since GetFeaturesTask reads the room; it returns this so the
        /// call can be chained.
        /// </summary>
        public GetUpdatedFeaturesExtender WithRoom(ArenaRoom arenaRoom)
        {
            _arenaRoom = arenaRoom;
            return this;
        }

        /// <summary>
        /// When a room is set, this returns null instead of requesting, and GetUpdatedFeaturesModel
        /// treats null as keep the current profile.
        /// </summary>
        protected async Task<SegmentationProfile> GetFeaturesTask()
        {
            if (_arenaRoom != ArenaRoom.None)
            {
                Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                    "Skipping get list of features");
                return null;
            }

            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Get list of features");
            return await _featureService.GetFeatures(SupportedUpdateSegmentIds, SupportedUpdateFeatureIds);
        }

        protected SegmentationProfile GetUpdatedFeaturesModel(SegmentationProfile newProfile)
        {
            if (newProfile != null)
            {
                var features = GetUpdatedFeatures(_featuresStorage.CurrentProfile.Segments,
                    newProfile.Segments, SupportedUpdateSegmentIds, ConvertSegmentIdsToString);
                var featuresId = GetUpdatedFeatures(_featuresStorage.CurrentProfile.Features,
                    newProfile.Features, SupportedUpdateFeatureIds, ConvertFeatureIdsToString);
                return _featureDataBuilder.BuildFeaturesModel(features, featuresId);
            }

            return _featuresStorage.CurrentProfile;
        }

        /// <summary>
        /// Example: current {A,B,X}, fetched {B,C,Y}, supported {A,B,C}. For adding, fetched minus
        /// current is {C,Y}, and within supported that is {C}. For removing, current minus fetched
        /// is {A,X}, and within supported that is {A}. The result is {B,X,C}, so unsupported X
        /// stays and Y is never added.
        /// </summary>
        private HashSet<T> GetUpdatedFeatures<T>(IEnumerable<T> regularFeatures, IEnumerable<T> updatedFeatures, IReadOnlyCollection<T> supportedUpdateFeatures, System.Func<T[], string> convertor)
        {
            var resultFeatures = new HashSet<T>(regularFeatures);
            var updatedFeaturesList = new HashSet<T>(updatedFeatures);
            
            // ToArray forces both differences now, because they are lazy and left unevaluated
            // would read resultFeatures after UnionWith and ExceptWith had changed it.
            var featuresList2Add = updatedFeaturesList.Except(resultFeatures).Intersect(supportedUpdateFeatures).ToArray();
            var featuresList2Remove = resultFeatures.Except(updatedFeaturesList).Intersect(supportedUpdateFeatures).ToArray();
            
            resultFeatures.UnionWith(featuresList2Add);
            resultFeatures.ExceptWith(featuresList2Remove);

            LogUpdatedFeatures(convertor(featuresList2Add), convertor(featuresList2Remove));
            return resultFeatures;
        }

        private void LogUpdatedFeatures(string features2Add, string features2Remove)
        {
            // No event is sent when nothing was added or removed.
            if (features2Add.Length <= 0 && features2Remove.Length <= 0)
                return;

            _analytics.LogEvent(
                _analytics
                    .CreateEventBuilder(ES.GetAvailableFeaturesBackToLobbyEvent(features2Add, features2Remove))
                    .ApplyFunnel("loading").Build());
        }

        private string ConvertSegmentIdsToString(GameFeature[] segmentIds)
        {
            // Segments are logged as their integer values here, unlike SaveGameFeaturesCommand,
            // which logs enum names.
            return string.Join(",", segmentIds.Select(f => (int)f));
        }

        private string ConvertFeatureIdsToString(string[] featureIds)
        {
            return string.Join(",", featureIds);
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("GetUpdatedFeaturesExtender");

        /// <summary>
        /// Only these two feature ids and the three segments below can change through this node.
        /// </summary>
        private static readonly HashSet<string> SupportedUpdateFeatureIds = new HashSet<string>
        {
            GameFeatureString.BeforeLevelPromoId.Id,
            GameFeatureString.ShareButtonId.Id
        };

        private static readonly HashSet<GameFeature> SupportedUpdateSegmentIds =
            new HashSet<GameFeature>
            {
                GameFeature.BeforeLevelPromoId,
                GameFeature.ShareButton,
                GameFeature.OutstreamVideo
            };
        
        private readonly IFeaturesService _featureService;
        private readonly FeaturesStorage _featuresStorage;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IGameFeatureDataBuilder _featureDataBuilder;
        private ArenaRoom _arenaRoom = ArenaRoom.None;
    }
}
