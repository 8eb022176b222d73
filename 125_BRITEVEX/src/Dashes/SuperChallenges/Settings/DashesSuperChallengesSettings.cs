/*
 * Exposes whether the super dash feature id is enabled, and a per-user setting recording that the
 * arena tutorial has been shown.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Dashes.SuperChallenges.Settings
{
    public class DashesSuperChallengesSettings
    {
        private readonly IFeatureProvider _featureProvider;

        public const string ArenaTutorialProperty = "SuperChallenges_HasSeenArenaTutorial";
        
        private readonly SettingProperty<bool> _hasSeenArenaTutorial;

        public DashesSuperChallengesSettings(IUserSettingsProvider provider, IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
            // The flag defaults to false, so the tutorial counts as unseen until MarkTutorialSeen
            // sets it.
            _hasSeenArenaTutorial = provider.GetProperty(ArenaTutorialProperty, false);
        }

        public bool IsFeatureEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.SuperDash);
        public bool HasSeenArenaTutorial => _hasSeenArenaTutorial.Value;
        
        public void MarkTutorialSeen()
        {
            _hasSeenArenaTutorial.Value = true;
        }
    }
}
