/*
 * Reads the quick buy panel's options once, at construction: three feature flags and two popup
 * durations taken from dynamic config.
 */
using System;
using DynamicConfig;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.QuickBuyOffer.Settings {
    public class QuickBuyOfferPanelSettings {
        public readonly bool FastPurchaseEnabled;
        public readonly bool InitScreenEnabled;
        public readonly bool ShowInWidgetPanel;
        public readonly int CheckAllTriggersInMachineTime;

        private readonly int _collapsePopupDurationSec; // in seconds
        private readonly int _expandPopupDurationSec; // in seconds

        /// <summary>
        /// CollapsePopupTime gives raw seconds as an int while ExpandPopupTime wraps its seconds in
        /// a TimeSpan, so callers convert them differently.
        /// </summary>
        public int CollapsePopupTime => _collapsePopupDurationSec;
        public TimeSpan ExpandPopupTime => TimeSpan.FromSeconds(_expandPopupDurationSec);
        
        public QuickBuyOfferPanelSettings(IFeatureProvider featureProvider, IDynamicConfig dynamicConfig) {
            ShowInWidgetPanel = featureProvider.IsFeatureIdEnabled(GameFeatureString.QuickBuyOfferShowInWidgetPanel);
            FastPurchaseEnabled = featureProvider.IsFeatureIdEnabled(GameFeatureString.QuickBuyOfferFastPurchase);
            InitScreenEnabled = featureProvider.IsFeatureIdEnabled(GameFeatureString.QuickBuyOfferInitScreen);
            
            // When TryGet fails, a fixed default is used: 20 seconds for collapse and 10 for
            // expand; a value that is read, even 0, is used as is.
            if (!dynamicConfig.TryGet<int>("quick_buy_offer:time_popup_collapse_sec", out _collapsePopupDurationSec)) {
                _collapsePopupDurationSec = 20;
            }
            if (!dynamicConfig.TryGet<int>("quick_buy_offer:time_widget_expand_sec", out _expandPopupDurationSec)) {
                _expandPopupDurationSec = 10;
            }
        }
    }
}
