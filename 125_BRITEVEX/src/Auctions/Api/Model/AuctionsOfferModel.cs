/*
 * Offer with coins and rewards; unlike gameplay results it always uses the Regular win type. Empty
 * has zero coins and no rewards.
 */
using BRITEVEX.Auctions.Api.Dto;

namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsOfferModel : AuctionsWinModel
    {
        public static readonly AuctionsOfferModel Empty = new AuctionsOfferModel(0, 0, new AuctionsRewardModel[0]);
        
        public AuctionsOfferModel(double baseCoins, double extraCoins, AuctionsRewardModel[] rewards) 
            : base(baseCoins, extraCoins, rewards, AuctionWinType.Regular)
        {
        }
    }
}
