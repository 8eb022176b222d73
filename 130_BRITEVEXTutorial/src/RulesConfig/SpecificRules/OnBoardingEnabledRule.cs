/*
 * Specific rule for the "OnBoarding" and "OnBoardingProgress" tutorial types that makes them
 * available only while the onboarding segmentation feature is enabled.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Tutorial.RulesConfig.SpecificRules
{
    public class OnBoardingEnabledRule : EnabledTutorialRuleBase
    {
        private readonly string[] _types;

        public OnBoardingEnabledRule(IFeatureProvider featureProvider) : base(featureProvider)
        {
            // Built once per instance, so IsSuitable scans the same array on every call.
            _types = new[]
            {
                "OnBoarding",
                "OnBoardingProgress"
            };
        }

        protected override string[] Types
        {
            get { return _types; }
        }

        protected override GameFeature FeatureId
        {
            get { return GameFeature.SEGMENTATION_GF_TUTOR_ONBOARDING; }
        }
    }
}
