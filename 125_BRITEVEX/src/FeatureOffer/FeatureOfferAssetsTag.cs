/*
 * Asset tag strings, one for each feature-offer kind. All seven values are distinct lowercase
 * snake_case strings, so no two tags compare equal.
 */
namespace BRITEVEX.FeatureOffer {
    public static class FeatureOfferAssetsTag {
        public const string DecoyOffer = "decoy_offer";
        public const string DoubleOffer = "double_offer";
        public const string BlastOffer = "blast_offer";
        public const string HintOffer = "hint_offer";
        public const string SecondCurrencyOfferPopup = "second_currency_offer_popup";
        public const string RollingOffer = "rolling_offer";
        public const string DoorsOffer = "doors_offer";
    }
}
