/*
 * Outcomes of showing a feature offer; Close is the zero default, so an unset result reads as
 * Close.
 */
namespace BRITEVEX.FeatureOffer.Enum {
    public enum FeatureOfferResult {
        Close,
        CloseAfterTimeout,
        BuySuccess,
        BuyFailed,
        WasNotShown,
        Invalid,
        Failed,
        Skipped
    }
}
