/*
 * Holds the jackpot options: three persisted user settings with defaults, and four values read
 * from dynamic config once in the constructor. Because the config values are cached in readonly
 * fields, later config changes are not seen by an existing instance.
 */
using DynamicConfig;
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.Jackpot.Feature
{
    public class JackpotSettings
    {
        private readonly IDynamicConfig _dynamicConfig;
        public readonly SettingProperty<bool> IsJackpotAnnouncementsEnabled;
        public readonly SettingProperty<long> JackpotLastAnnouncement;
        public readonly SettingProperty<bool> CompensationPopupSharingChecked;

        public readonly int IntroLoadingTimeoutSec;
        public readonly int MinigameLoadingTimeoutSec;
        public readonly bool IsCoinsIndicationOnWinEnabled;
        public readonly bool IsCoinsIndicationOnCompensationEnabled;


        public JackpotSettings(UserSettingsProvider provider, IDynamicConfig dynamicConfig)
        {
            // The persisted properties start as false, 0 and false when the user has no stored
            // value.
            IsJackpotAnnouncementsEnabled = provider.GetProperty("IsJackpotAnnouncementsEnabled", false);
            JackpotLastAnnouncement = provider.GetProperty("JackpotLastAnnouncement", 0L);
            CompensationPopupSharingChecked = provider.GetProperty("CompensationPopupSharingChecked", false);
            // Must be assigned before the Get helpers below run, since each of them reads
            // _dynamicConfig.
            _dynamicConfig = dynamicConfig;
            IntroLoadingTimeoutSec = GetIntroLoadingTimeout();
            MinigameLoadingTimeoutSec = GetMinigameLoadingTimeout();
            IsCoinsIndicationOnWinEnabled = GetCoinsIndicationOnWinEnabled();
            IsCoinsIndicationOnCompensationEnabled = GetCoinsIndicationOnCompensationEnabled();
        }

        int GetIntroLoadingTimeout()
        {
            // The TryGet result is ignored, so whatever it leaves in timeoutSec is returned even
            // when the key is missing; the other three helpers work the same way.
            _dynamicConfig.TryGet("jackpot:intro_loading_timeout_sec", out int timeoutSec);
            return timeoutSec;
        }

        int GetMinigameLoadingTimeout()
        {
            _dynamicConfig.TryGet("jackpot:minigame_loading_timeout_sec", out int timeoutSec);
            return timeoutSec;
        }

        bool GetCoinsIndicationOnWinEnabled()
        {
            _dynamicConfig.TryGet("get_coins_indication:jackpot_win", out bool isEnabled);
            return isEnabled;
        }

        bool GetCoinsIndicationOnCompensationEnabled()
        {
            _dynamicConfig.TryGet("get_coins_indication:jackpot_compensation", out bool isEnabled);
            return isEnabled;
        }
    }
}
