/*
 * Holds three server-sent animation step lists: bidding, auctioneer animation and auctioneer
 * sounds.
 */
using SF.Common.Dto;

namespace BRITEVEX.Auctions.Api.Dto.Animation
{
    public class AuctionsAnimationConfigDto : IDto
    {
        public AuctionsAnimationStepDto[] biddingAnimation;

        public AuctionsAnimationStepDto[] auctioneerAnimation;

        public AuctionsAnimationStepDto[] auctioneerSounds;
    }
}
