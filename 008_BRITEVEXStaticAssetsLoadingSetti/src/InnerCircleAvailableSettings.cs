/*
 * Availability requires both a caller-set loaded flag, false at construction, and the provider
 * enabling the InnerCircle feature id.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.StaticAssetsLoadingSettings {
    public class InnerCircleAvailableSettings : IInnerCircleAvailableSettings {
        private readonly IFeatureProvider _featureProvider;

        public InnerCircleAvailableSettings(IFeatureProvider featureProvider) {
            _featureProvider = featureProvider;
            AssetsLoaded = false;
        }

        public bool AssetsLoaded { get; set; }

        public bool SegmentTurnedOn =>
            _featureProvider.IsFeatureIdEnabled(GameFeatureString.InnerCircle);

        /// <summary>
        /// Short-circuits, so the provider is queried only after AssetsLoaded is true.
        /// </summary>
        public bool IsAvailable => AssetsLoaded && SegmentTurnedOn;
    }
}
