/*
 * Casino Guard settings contract: timeouts and durations as ints with the unit in each name, plus
 * an inner circle discount percent and flag. InitializeSettings takes a feature settings DTO and
 * IsInitialized is a separate flag.
 */
namespace BRITEVEX.CasinoGuard.Service.Interface
{
    using BRITEVEX.CasinoGuard.Dto.Settings;

    public interface ICasinoGuardSettings
    {
        int DownloadTimeoutSec { get; }
        int AutoSwitchBubbleSpeechTimeSec { get; }
        int AutoCloseRaidAlertTimeSec { get; }
        int AutoHideWidgetTimeSec { get; }
        int AutoCloseLosingPopupTimeSec { get; }
        int AutoCloseRaidPopupsTimeSec { get; }
        /// <summary>
        /// The only value in milliseconds; the other ints are in seconds, so 2 seconds is 2000
        /// here.
        /// </summary>
        int CoinsRecountAnimationTimeMs { get; }
        int AutoCloseRaidUpdatesSec { get; }
        int OfferAutoSwitchBubbleSpeechTimeSec { get; }
        int MinAlertTimeToShowOnLoginSec { get; }
        int BoosterPurchaseTimeoutSec { get; }
        int WidgetFocusOnRaidTimeSec { get; }
        double InnerCircleDiscountPercent { get; }
        bool InnerCircleIndicationEnabled { get; }
        int WidgetDownloadTimeoutSec { get; }

        void InitializeSettings(CasinoGuardFeatureSettingsDto settings);
        bool IsInitialized { get; }
    }
}
