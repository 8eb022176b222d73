/*
 * Stores two per-user settings through UserSettingsProvider: whether the tap-me notification was
 * seen, and which power-up tooltips were shown, kept as one string of mission/step entries.
 */
using System;
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.Adventures
{
  public class AdventuresSettings
  {
    public readonly SettingProperty<bool> HasSeenTapMeNotification;
    private readonly SettingProperty<string> _tooltipSettingProperty;

    public AdventuresSettings(UserSettingsProvider provider)
    {
      HasSeenTapMeNotification = provider.GetProperty("SlotoQuest.HasSeenTapMeNotification", false);
      _tooltipSettingProperty = provider.GetProperty("AdventuresPowerUpTooltipV2", String.Empty);
    }

    public bool IsPowerUpTooltipBeenShown(long missionId, long stepId)
    {
      return _tooltipSettingProperty?.Value != null && _tooltipSettingProperty.GetValueOrDefault(String.Empty).Contains(CombineIds(missionId, stepId));
    }

    public void SavePowerUpTooltipShown(long missionId, long stepId)
    {
      if (IsPowerUpTooltipBeenShown(missionId, stepId)) return;
      _tooltipSettingProperty.Value += CombineIds(missionId, stepId);
    }

    /// <summary>
    /// Each entry ends in a space, so a check for m1:s1 does not match inside m1:s12, and the
    /// leading m keeps m1 from matching the tail of m21.
    /// </summary>
    private static string CombineIds(long missionId, long stepId)
    {
      return $"m{missionId}:s{stepId} ";
    }
  }
}
