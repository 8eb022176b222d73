/*
 * Holds a mutable count of Blast Game extra picks for a wall trade item, which can be set directly
 * or lowered by one at a time.
 */
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.BlastGame.WallTrade.Model
{
    public class WallTradeBlastExtraPickAmountModel : IWallTradeFeatureItemAmountModel
    {
        public static readonly WallTradeBlastExtraPickAmountModel Empty = new WallTradeBlastExtraPickAmountModel(0);
        
        private long _amount;

        public long Amount => _amount;

        public WallTradeBlastExtraPickAmountModel(long amount)
        {
            _amount = amount;
        }
                
        /// <summary>
        /// No lower bound is applied, so an amount of 0 becomes -1.
        /// </summary>
        public void MinusOneItem()
        {
            _amount--;
        }
        
        public void SetAmount(long amount)
        {
            _amount = amount;
        }
    }
}
