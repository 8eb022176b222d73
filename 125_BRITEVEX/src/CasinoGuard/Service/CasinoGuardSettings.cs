/*
 * Supplies timing and discount values for the casino guard feature. The constructor loads fallback
 * values, and InitializeSettings overwrites five of them from the feature settings DTO.
 * InitializeWithDefault keeps the fallbacks instead. Either call sets IsInitialized, which callers
 * can check before relying on the values. The remaining timings are fixed in code and ignore
 * initialization.
 */
using BRITEVEX.CasinoGuard.Dto.Settings;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.StaticAssetsLoadingSettings;
using SF.Common.Utils;

namespace BRITEVEX.CasinoGuard.Service
{
    public class CasinoGuardSettings : ICasinoGuardSettings
    {
        /// <summary>
        /// These fallbacks are used until InitializeSettings runs, and they are kept for good when
        /// InitializeWithDefault is called instead.
        /// </summary>
        private const int FallbackDownloadTimeoutSec = 30;
        private const int FallbackWidgetDownloadTimeoutSec = 60;
        private const int FallbackBoosterPurchaseTimeoutSec = 1;
        private const double FallbackDeluxeDiscount = 0;
        private const int FallbackMinAlertShowSec = 120; // 2 min
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;

        private int _minAlertTimeToShowOnLoginSec;
        private int _boosterPurchaseTimeSec;
        private int _downloadTimeoutSec;
        private int _widgetDownloadTimeoutSec;
        private double _innerCircleDeluxeDiscount;
        private bool _isInitialized;

        public CasinoGuardSettings(IInnerCircleAvailableSettings innerCircleAvailableSettings)
        {
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _downloadTimeoutSec = FallbackDownloadTimeoutSec;
            _widgetDownloadTimeoutSec = FallbackWidgetDownloadTimeoutSec;
            _boosterPurchaseTimeSec = FallbackBoosterPurchaseTimeoutSec;
            _innerCircleDeluxeDiscount = FallbackDeluxeDiscount;
            _minAlertTimeToShowOnLoginSec = FallbackMinAlertShowSec;
        }

        /// <summary>
        /// Copies the values with no checks, so a zero or negative field in the DTO replaces its
        /// fallback as is. The settings argument must not be null, and calling this again
        /// overwrites the earlier values.
        /// </summary>
        public void InitializeSettings(CasinoGuardFeatureSettingsDto settings)
        {
            _downloadTimeoutSec = settings.assetDownloadTimeoutSec;
            _widgetDownloadTimeoutSec = settings.widgetDownloadTimeoutSec;
            _innerCircleDeluxeDiscount = settings.innerCircleDeluxeDiscount;
            _boosterPurchaseTimeSec = settings.boosterPurchaseTimeSec;
            _minAlertTimeToShowOnLoginSec = settings.minAlertShowTimeOnLoginSec;
            _isInitialized = true;
        }

        /// <summary>
        /// Leaves every value at its fallback and only marks the settings as ready.
        /// </summary>
        public void InitializeWithDefault()
        {
            _isInitialized = true;
        }

        public int DownloadTimeoutSec => _downloadTimeoutSec;

        public int MinAlertTimeToShowOnLoginSec => _minAlertTimeToShowOnLoginSec;

        public int WidgetDownloadTimeoutSec => _widgetDownloadTimeoutSec;

        public int BoosterPurchaseTimeoutSec => _boosterPurchaseTimeSec;
        
        /// <summary>
        /// Returns the innerCircleDeluxeDiscount value unchanged from the DTO, or 0 before
        /// initialization.
        /// </summary>
        public double InnerCircleDiscountPercent => _innerCircleDeluxeDiscount;

        public int AutoSwitchBubbleSpeechTimeSec => 4;

        public int AutoCloseRaidAlertTimeSec => 10;

        public int AutoHideWidgetTimeSec => 10;

        public int AutoCloseLosingPopupTimeSec => 9;

        public int AutoCloseRaidPopupsTimeSec => 25;

        /// <summary>
        /// Unlike its neighbours, this value is in milliseconds.
        /// </summary>
        public int CoinsRecountAnimationTimeMs => 1000;

        public int AutoCloseRaidUpdatesSec => 20;

        public int OfferAutoSwitchBubbleSpeechTimeSec => 4;

        public int WidgetFocusOnRaidTimeSec => 4;

        /// <summary>
        /// Requires both a discount that IsInsignificant does not treat as negligible at a
        /// tolerance of 0.001 and inner circle availability. The discount is checked first.
        /// </summary>
        public bool InnerCircleIndicationEnabled => !_innerCircleDeluxeDiscount.IsInsignificant(0.001) && _innerCircleAvailableSettings.IsAvailable;

        public bool IsInitialized => _isInitialized;
    }
}
