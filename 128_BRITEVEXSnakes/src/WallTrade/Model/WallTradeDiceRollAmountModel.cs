/*
 * Holds a changeable dice roll count for a wall trade item, with a new Guid made for each
 * instance.
 */
using System;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.Snakes.WallTrade.Model
{
    public class WallTradeDiceRollAmountModel : IWallTradeFeatureItemAmountModel
    {
        private long _amount;

        public Guid Guid;

        /// <summary>
        /// Empty is one shared instance, so calling SetAmount or MinusOneItem on it changes it for
        /// every holder.
        /// </summary>
        public static readonly WallTradeDiceRollAmountModel Empty = new WallTradeDiceRollAmountModel(0);

        public long Amount => _amount;

        public WallTradeDiceRollAmountModel(long amount)
        {
            _amount = amount;
            Guid = Guid.NewGuid();
        }

        /// <summary>
        /// There is no lower bound, so calling this at 0 gives -1.
        /// </summary>
        public void MinusOneItem() => _amount--;

        public void SetAmount(long amount) => _amount = amount;
    }
}
