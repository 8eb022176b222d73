using System;
using System.Linq;
using EventBus;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Segmentation
{
    /// <summary>
    /// Class provides access to features segments.
    /// </summary>
    public class FeaturesStorage : IFeatureProvider
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// Current data about features which are enable(active) for player.
        /// </summary>
        public SegmentationProfile CurrentProfile { get; private set; }

        private readonly object _locker = new object();
        private bool _isFeaturesModelUpdated;
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("FeaturesStorage");

        /// <summary>
        /// additional event, which telling about segment info has been changed.
        /// </summary>
        public event Action FeatureUpdated = () => { };

        public FeaturesStorage(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
            CurrentProfile = SegmentationProfile.Empty;
        }

        public bool IsFeaturesUpdated => _isFeaturesModelUpdated;

        /// <summary>
        /// Updates feature model, raise event "FeaturesReady"
        /// </summary>
        public void UpdateFeaturesModel(SegmentationProfile otherFeaturesModel)
        {
            // Set before the lock and before the equality check, so even an unchanged profile
            // marks the storage as having received data and silences the readiness error.
            _isFeaturesModelUpdated = true;
            lock (_locker)
            {
                // An identical profile returns early: no event is published and FeatureUpdated is
                // not raised, so listeners only hear about real changes.
                if (CurrentProfile.Equals(otherFeaturesModel))
                    return;

                // Must run before CurrentProfile is replaced, because the diff is taken against
                // the old profile.
                var newSegmentsProfile = GetProfileWithNewSegments(otherFeaturesModel);

                CurrentProfile = otherFeaturesModel;

                // Raised while still holding the lock, so subscribers run inside it; a subscriber
                // that blocks on another thread calling into this storage can deadlock.
                RaiseSegmentsChanged(newSegmentsProfile);
            }
        }

        /// <summary>
        /// Method tells about requred feature is enabled or disabled.
        /// </summary>
        public bool IsSegmentIdEnabled(GameFeature feature)
        {
            lock (_locker)
            {
                // Only logs when data is missing or empty; the lookup still runs and returns false
                // against the empty profile.
                CheckFeaturesReadiness(feature.ToString(),false);
                return CurrentProfile.Contains(feature);
            }
        }

        /// <summary>
        /// Method tells about required feature is enabled or disabled.
        /// </summary>
        public bool IsFeatureIdEnabled(GameFeatureString feature)
        {
            lock (_locker)
            {
                CheckFeaturesReadiness(feature.Id, true);
                return CurrentProfile.Contains(feature.Id);
            }
        }

        /// <summary>
        /// Returns SegmentationProfile, which has only new segment IDs and new feature IDs.
        /// </summary>
        private SegmentationProfile GetProfileWithNewSegments(SegmentationProfile otherProfile)
        {
            // Only additions are reported; segments or features that were removed do not appear in
            // the published profile.
            var newSegmentIds = otherProfile.Segments.Except(CurrentProfile.Segments).ToArray();
            var newFeatureIds = otherProfile.Features.Except(CurrentProfile.Features).ToArray();
            return new SegmentationProfile(newSegmentIds, newFeatureIds);
        }

        private void RaiseSegmentsChanged(SegmentationProfile newSegmentsProfile)
        {
            _eventBusPublisher.Publish("General", "FeaturesReady", newSegmentsProfile);
            FeatureUpdated.Invoke();
        }

        /// <summary>
        /// The second argument is not read here; both callers get the same logging.
        /// </summary>
        private void CheckFeaturesReadiness(string feature, bool withDevBuildException)
        {
            if (_isFeaturesModelUpdated == false)
            {
                var assertion = $"SegmentationProfile has been never set data. Should get data about" +
                    $" features after initialization SegmentationProfile. Asked feature is {feature}.";
                Log.Error(assertion);
                return;
            }

            if (CurrentProfile.Equals(SegmentationProfile.Empty))
            {
                Log.Warn($"SegmentationProfile is empty. Asked feature is {feature}.");
            }
        }

        /// <summary>
        /// Disables feature for this section.
        /// </summary>
        /// <param name="segment">segment, which should be removed from the list</param>
        [Obsolete("Client should not remove locally some data from server. It makes data inconsistent. " +
                  "Because any new call to update segments can break this logic.")]
        public void DisableFeature(GameFeature segment)
        {
            lock (_locker)
            {
                // Re-entering UpdateFeaturesModel under the same lock works because C# locks are
                // reentrant on the same thread.
                if (CurrentProfile.Contains(segment))
                {
                    var newSegments = CurrentProfile.Segments
                        .Where(id => id != segment)
                        .ToArray();

                    var newProfile = new SegmentationProfile(segments: newSegments, features: CurrentProfile.Features.ToArray());
                    UpdateFeaturesModel(newProfile);
                }
            }
        }
    }
}
