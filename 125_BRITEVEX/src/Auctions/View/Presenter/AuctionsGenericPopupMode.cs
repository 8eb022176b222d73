/*
 * Three popup modes; Error is zero and so the enum's default value.
 */
namespace BRITEVEX.Auctions.View.Presenter
{
    public enum AuctionsGenericPopupMode
    {
        Error,
        PrizeIssue,
        TimeIsUp
    }
}
