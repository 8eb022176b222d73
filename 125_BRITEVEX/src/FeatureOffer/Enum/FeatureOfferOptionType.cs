/*
 * Option card sizes; Unknown is the zero default, and unlike the badge sizes there is no Hidden.
 */
namespace BRITEVEX.FeatureOffer.Enum {
    public enum FeatureOfferOptionType {
        Unknown,
        Small,
        Medium,
        Large
    }
}
