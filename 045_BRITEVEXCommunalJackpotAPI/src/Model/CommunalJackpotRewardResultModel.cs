/*
 * One granted reward, identified by SkuId, with an amount and a board id. Empty uses SkuId -1,
 * amount 0 and an empty board id.
 */
using SF.Common.Model;

namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotRewardResultModel
    {
        public static CommunalJackpotRewardResultModel Empty
            = new CommunalJackpotRewardResultModel((SkuId)(-1L), 0, string.Empty);


        public readonly SkuId SkuId;
        public readonly double Amount;
        public readonly string BoardId;

        public CommunalJackpotRewardResultModel(SkuId skuId, double amount, string boardId)
        {
            SkuId = skuId;
            Amount = amount;
            BoardId = boardId;
        }
    }
}
