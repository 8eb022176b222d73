namespace BRITEVEX.Tutorial
{
    using BRITEVEX.Segmentation.API;

    /// <inheritdoc cref="ITutorialSettings" />
    public class TutorialSettings : ITutorialSettings
    {
        /// <see cref="BRITEVEX.Segmentation.API.IFeatureProvider" />
        private readonly IFeatureProvider _featureProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="TutorialSettings"/> class.
        /// </summary>
        /// <param name="featureProvider">The feature provider.</param>
        public TutorialSettings(IFeatureProvider featureProvider)
        {
            // No null check is made here, so a null provider only fails when IsEnabled is first
            // read.
            _featureProvider = featureProvider;
        }

        /// <inheritdoc />
        public bool IsEnabled => _featureProvider.IsSegmentIdEnabled(GameFeature.FtrTutorial);
    }
}
