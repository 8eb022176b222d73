/*
 * Base for specific rules gated by a segmentation feature. IsAvailable asks the feature provider
 * whether the subclass's FeatureId is enabled, while matching by type stays with the Types list in
 * SpecificTutorialRuleBase.
 */
using JetBrains.Annotations;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Tutorial.RulesConfig
{
    public abstract class EnabledTutorialRuleBase : SpecificTutorialRuleBase
    {
        private readonly IFeatureProvider _featureProvider;

        [UsedImplicitly]
        protected EnabledTutorialRuleBase(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        protected abstract GameFeature FeatureId { get; }

        public override bool IsAvailable()
        {
            return _featureProvider.IsSegmentIdEnabled(FeatureId);
        }
    }
}
