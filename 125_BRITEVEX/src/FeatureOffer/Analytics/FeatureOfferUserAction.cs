/*
 * String codes for the two user choices on a feature offer, cancel and buy.
 */
namespace BRITEVEX.FeatureOffer.Analytics {
    public static class FeatureOfferUserAction {
        public const string Cancel = "0";
        public const string Buy = "1";
    }
}
