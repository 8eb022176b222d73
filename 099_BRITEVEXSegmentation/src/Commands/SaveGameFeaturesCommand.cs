/*
 * Stores a segmentation profile in the shared FeaturesStorage and then records two analytics
 * events in the loading funnel, one listing the profile's segments and one listing its feature
 * ids.
 */
using System.Linq;
using SF.Common.Analytics;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Segmentation.Commands
{
    public class SaveGameFeaturesCommand
    {
        private readonly SlotomaniaAnalytics _analytics;
        private readonly FeaturesStorage _featuresStorage;

        public SaveGameFeaturesCommand(SlotomaniaAnalytics analytics, FeaturesStorage featuresStorage)
        {
            _analytics = analytics;
            _featuresStorage = featuresStorage;
        }

        public void Execute(SegmentationProfile featuresModel)
        {
            _featuresStorage.UpdateFeaturesModel(featuresModel);
            LogAvailableFeatures( featuresModel.Segments.ToArray());
            LogAvailableFeatures(featuresModel.Features.ToArray());
        }

        private void LogAvailableFeatures<T>(T[] features)
        {
            // string.Join uses each element's ToString, so segments are logged by enum name and
            // ids are comma-separated, and an empty array logs an empty list.
            _analytics.LogEvent(_analytics.CreateEventBuilder(
                ES.GetAvailableFeaturesLoginEvent(string.Join(",", features))).ApplyFunnel("loading").Build());
        }
    }
}
