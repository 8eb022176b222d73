/*
 * Upper-case raffle type strings; plain string equality is case-sensitive, so lower-case input
 * won't match.
 */
namespace BRITEVEX.FeatureOffer {
    public static class FeatureOfferRaffleType {
        public const string Gold = "GOLD";
        public const string Silver = "SILVER";
    }
}
