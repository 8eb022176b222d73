/*
 * Bidder view with a single Bid call, with sound optional.
 */
namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsBidder
    {
        void Bid(bool hasSound);
    }
}
