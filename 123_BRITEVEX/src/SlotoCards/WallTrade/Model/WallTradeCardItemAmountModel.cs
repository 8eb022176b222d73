/*
 * Mutable card amount for wall trade items; MinusOneItem lowers it by one with no lower bound, so
 * it can drop below zero.
 */
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.SlotoCards.WallTrade.Model
{
    public class WallTradeCardItemAmountModel : IWallTradeFeatureItemAmountModel
    {
        private long _amount;

        public WallTradeCardItemAmountModel(long amount)
        {
            _amount = amount;
        }

        public long Amount { get => _amount; }

        public void MinusOneItem()
        {
            _amount--;
        }
    }

}
