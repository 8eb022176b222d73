/*
 * Exposes two setting properties: whether the onboarding tutorial was shown, and the last target
 * level seen on the tooltip.
 */
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.LevelMap.Settings
{
    public interface ILevelMapSettings
    {
        SettingProperty<bool> IsOnBoardingTutorialShown { get; }
        SettingProperty<int> LastSeenTargetLevelOnTooltip { get; }
    }
}
