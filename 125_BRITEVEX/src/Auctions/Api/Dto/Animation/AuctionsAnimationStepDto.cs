/*
 * One server-sent animation step; the validator checks bidding and auctioneer steps against
 * different fields.
 */
using SF.Common.Dto;

namespace BRITEVEX.Auctions.Api.Dto.Animation
{
    public class AuctionsAnimationStepDto : IDto
    {
        public string name;

        public int duration;

        public int bidderNumber;

        public int bidPercent;

        public bool shouldAddSku;

        public bool hasSound;

        public bool needStop;
    }
}
