/*
 * Groups the three animation step lists into a read-only config. Empty holds zero-length arrays
 * rather than nulls, so callers can iterate any list without a null check. The constructor stores
 * the arrays it is given, so later changes to those arrays show through the readonly fields.
 */
namespace BRITEVEX.Auctions.Api.Model.Animation
{
    public class AuctionsAnimationConfigModel
    {
        public static readonly AuctionsAnimationConfigModel Empty = new AuctionsAnimationConfigModel(new AuctionsBiddersAnimationStepModel[0], 
            new AuctionsAuctioneerAnimationStepModel[0], new AuctionsAuctioneerSoundStepModel[0]);
        
        public readonly AuctionsBiddersAnimationStepModel[] BiddingSteps;
        public readonly AuctionsAuctioneerAnimationStepModel[] AuctioneerAnimationSteps;
        public readonly AuctionsAuctioneerSoundStepModel[] AuctioneerSoundsSteps;

        public AuctionsAnimationConfigModel(AuctionsBiddersAnimationStepModel[] biddingSteps, AuctionsAuctioneerAnimationStepModel[] auctioneerAnimationSteps,
            AuctionsAuctioneerSoundStepModel[] auctioneerSoundsSteps)
        {
            BiddingSteps = biddingSteps;
            AuctioneerAnimationSteps = auctioneerAnimationSteps;
            AuctioneerSoundsSteps = auctioneerSoundsSteps;
        }
    }
}
