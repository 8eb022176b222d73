/*
 * Shared base for offers and gameplay results: base and extra coins, rewards and win type, set
 * once in the constructor and read-only afterwards.
 */
using BRITEVEX.Auctions.Api.Dto;

namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsWinModel
    {
        public readonly double BaseCoins;
        public readonly double ExtraCoins;
        public readonly AuctionsRewardModel[] Rewards;
        public readonly AuctionWinType WinType;

        public AuctionsWinModel(double baseCoins, double extraCoins, AuctionsRewardModel[] rewards, AuctionWinType winType)
        {
            BaseCoins = baseCoins;
            ExtraCoins = extraCoins;
            Rewards = rewards;
            WinType = winType;
        }
    }
}
