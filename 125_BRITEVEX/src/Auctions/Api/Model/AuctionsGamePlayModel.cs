/*
 * Gameplay result that adds the bidder count and initial bid to the coins, rewards and win type
 * held by AuctionsWinModel. Empty uses zeros, an empty reward array and the Regular win type.
 */
using BRITEVEX.Auctions.Api.Dto;

namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsGamePlayModel : AuctionsWinModel
    {
        public static readonly AuctionsGamePlayModel Empty = new AuctionsGamePlayModel(0, 0, 0, 0, new AuctionsRewardModel[0], AuctionWinType.Regular);
        
        public readonly int BiddersAmount;
        public readonly double InitialBid;
        
        public AuctionsGamePlayModel(int biddersAmount, double initialBid, double baseCoins, double extraCoins, AuctionsRewardModel[] rewards, AuctionWinType winType)
            : base(baseCoins, extraCoins, rewards, winType)
        {
            BiddersAmount = biddersAmount;
            InitialBid = initialBid;
        }
    }
}
