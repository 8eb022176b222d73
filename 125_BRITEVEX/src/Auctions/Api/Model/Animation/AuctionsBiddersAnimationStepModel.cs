/*
 * Read-only bidding animation step. The validator allows bidder numbers from 1 to 20 and requires
 * a bid percent of at least 1 unless the step adds a SKU.
 */
namespace BRITEVEX.Auctions.Api.Model.Animation
{
    public class AuctionsBiddersAnimationStepModel
    {
        public readonly int Duration;
        public readonly int BidderNumber;
        public readonly int BidPercent;
        public readonly bool ShouldAddSku;
        public readonly bool HasSound;

        public AuctionsBiddersAnimationStepModel(int duration, int bidderNumber, int bidPercent, bool shouldAddSku, bool hasSound)
        {
            Duration = duration;
            BidderNumber = bidderNumber;
            BidPercent = bidPercent;
            ShouldAddSku = shouldAddSku;
            HasSound = hasSound;
        }
    }
}
