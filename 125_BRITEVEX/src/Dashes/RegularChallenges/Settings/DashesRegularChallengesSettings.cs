/*
 * Holds per-user regular-challenge settings: a flag property recording whether the arena tutorial
 * was seen, and the rule for spins-extension eligibility. The constructor reads the flag property
 * and the threshold percentage once, so an existing instance keeps the threshold it started with.
 * Eligibility combines that fixed threshold with a segment feature check that runs on every call.
 */
using DynamicConfig;
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Dashes.RegularChallenges.Settings
{
    public class DashesRegularChallengesSettings
    {
        public const string ArenaTutorialProperty = "RegularChallenges_HasSeenArenaTutorial";

        private const int DefaultExtendTooltipProgressionPercentageThreshold = 70;
        
        private readonly SettingProperty<bool> _hasSeenArenaTutorial;
        private readonly IFeatureProvider _featureProvider;
        private readonly int _extendTooltipProgressionPercentageThreshold;

        public DashesRegularChallengesSettings(
            IUserSettingsProvider provider,
            IFeatureProvider featureProvider,
            IDynamicConfig dynamicConfig)
        {
            _featureProvider = featureProvider;

            // The property is requested under ArenaTutorialProperty, passing false as the value to
            // use when nothing has been stored yet.
            _hasSeenArenaTutorial = provider.GetProperty(ArenaTutorialProperty, false);
            _extendTooltipProgressionPercentageThreshold = GetThresholdPercentage(dynamicConfig);
        }
        
        public bool HasSeenArenaTutorial => _hasSeenArenaTutorial.Value;
        
        private bool HasExtendSpinsThresholdEnabled => _featureProvider.IsSegmentIdEnabled(GameFeature.RegularChallengesExtendTooltip);

        public void MarkTutorialSeen()
        {
            _hasSeenArenaTutorial.Value = true;
        }

        /// <summary>
        /// Returns true whenever the extend-tooltip feature is off; otherwise progress must reach
        /// the threshold. With the default 70, progress 69 gives false and 70 gives true.
        /// </summary>
        public bool IsEligibleForSpinsExtension(int progress)
        {
            return !HasExtendSpinsThresholdEnabled || progress >= _extendTooltipProgressionPercentageThreshold;
        }
        
        private int GetThresholdPercentage(IDynamicConfig dynamicConfig)
        {
            // If TryGet fails, the default of 70 is used instead.
            if (!dynamicConfig.TryGet("challenges:extend_tooltip_progression_percentage_threshold", out int percentage))
            {
                percentage = DefaultExtendTooltipProgressionPercentageThreshold;
            }
            
            return percentage;
        }
    }
}
