/*
 * Reads two per-user level-map settings from the user settings provider once, when the object is
 * built: whether the onboarding tutorial was shown (default false) and the last target level seen
 * on the tooltip (default 0).
 */
using BRITEVEX.LevelMap.Contract.Settings;
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.LevelMap.Settings
{
    public class LevelMapSettings : ILevelMapSettings
    {
        public LevelMapSettings(IUserSettingsProvider provider)
        {
            IsOnBoardingTutorialShown = provider.GetProperty("IsLevelMapOnBoardingTutorialShown", false);
            LastSeenTargetLevelOnTooltip = provider.GetProperty("LastSeenTargetLevelOnLevelMapTooltip", 0);
        }

        public SettingProperty<bool> IsOnBoardingTutorialShown { get; }
        public SettingProperty<int> LastSeenTargetLevelOnTooltip { get; }
    }
}
