/*
 * Holds a mutable count of train tickets for the wall trade item view, which callers can read,
 * overwrite or lower by one.
 */
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.DoorsGame.WallTrade.Model
{
    public class WallTradeTrainTicketAmountModel : IWallTradeFeatureItemAmountModel
    {
        private long _amount;

        public WallTradeTrainTicketAmountModel(long amount)
        {
            _amount = amount;
        }

        /// <summary>
        /// A shared static instance whose amount starts at zero.
        /// </summary>
        public static readonly WallTradeTrainTicketAmountModel Empty = new WallTradeTrainTicketAmountModel(0);

        public long Amount => _amount;

        /// <summary>
        /// There is no lower bound, so calling this at zero gives -1.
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
