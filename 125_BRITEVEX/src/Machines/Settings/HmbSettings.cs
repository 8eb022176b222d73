/*
 * Holds the higher-max-bet tooltip cooldown and the last time the tooltip was shown. The cooldown
 * is read from dynamic config in days:hours:minutes form, and the last-shown time is stored as
 * ticks.
 */
using System;
using DynamicConfig;
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.DynamicConfigConstants;

namespace BRITEVEX.Machines.Settings
{
    public class HmbSettings
    {
        private readonly SettingProperty<long> _lastDateTimeHmbTooltipShown;

        public readonly TimeSpan TooltipShowCooldown;

        public HmbSettings(UserSettingsProvider provider, IDynamicConfig dynamicConfig)
        {
            TooltipShowCooldown = dynamicConfig.GetTimeSpan("higher_max_bet:tooltip_cooldown_time", "dd\\:hh\\:mm");
            _lastDateTimeHmbTooltipShown = provider.GetProperty("LastDateTimeHmbTooltipShown", 0L);
        }

        public DateTime LastDateTimeHmbTooltipShown
        {
            // Ticks are read back as UTC and the setter keeps only Ticks, so callers must pass
            // UTC, and the default of 0 gives the earliest DateTime.
            get { return new DateTime(_lastDateTimeHmbTooltipShown, DateTimeKind.Utc); }
            set
            {
                _lastDateTimeHmbTooltipShown.Value = value.Ticks;
            }
        }
    }
}
