/*
 * Immutable reward of a combination: a type, a numeric value, a SKU id that is set for goods, and
 * a board id that is filled only for the board SKU.
 */
using SF.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameReward
    {
        public BonusGameReward(
            string type,
            double value,
            SkuId skuId,
            string boardId)
        {
            Type = type;
            Value = value;
            SkuId = skuId;
            BoardId = boardId;
        }

        public SkuId SkuId { get; }
        public string Type { get; }
        public double Value { get; }
        public string BoardId { get; }
    }
}
