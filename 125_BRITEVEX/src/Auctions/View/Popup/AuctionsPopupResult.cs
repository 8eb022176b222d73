/*
 * Popup outcomes; with no explicit values, Unknown is 0 and the default, and None is 8.
 */
namespace BRITEVEX.Auctions.View.Popup
{
    #pragma warning disable
    public enum AuctionsPopupResult
    {
        Unknown,
        Error,
        Close,
        AutoClose,
        Accept,
        Decline,
        Proceed,
        Expired,
        None
    }
    #pragma warning restore
}
