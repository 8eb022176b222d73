/*
 * Sizes of an option's sale badge; Unknown is the default zero value.
 */
namespace BRITEVEX.FeatureOffer.Enum {
    public enum FeatureOfferOptionSaleBadgeSize {
        Unknown,
        Small,
        Medium,
        Large,
        Hidden
    }
}
