/*
 * Key that names the background entry among an offer's dynamic asset ids.
 */
namespace BRITEVEX.FeatureOffer {
    public static class FeatureOfferDynamicAssetsIds {
        public const string Background = "backgroundUrl";
    }
}
