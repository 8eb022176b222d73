/*
 * Carries the outcome of PlayMiniGame: the prize pools, the landed wedge for each circle and the
 * granted rewards. The two getters search Rewards in order by SkuId and use the first match, so
 * Rewards must not be null.
 */
using System.Linq;
using Core.Utils;
using SF.Common.Model;

namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotMiniGameResultModel
    {
        public static readonly CommunalJackpotMiniGameResultModel Empty
            = new CommunalJackpotMiniGameResultModel(
                Array<CommunalJackpotPrizePoolModel>.Empty,
                Array<CommunalJackpotWinCircleModel>.Empty,
                Array<CommunalJackpotRewardResultModel>.Empty);

        public readonly CommunalJackpotPrizePoolModel[] PrizePools;
        public readonly CommunalJackpotWinCircleModel[] Circles;
        public readonly CommunalJackpotRewardResultModel[] Rewards;

        /// <summary>
        /// Amount of the first reward with SkuId 0, or 0 when there is no such reward.
        /// </summary>
        public double GetCoinsAmount
            =>
                Rewards.FirstOrDefault(r => r.SkuId == (SkuId) 0L)?.Amount
                ?? 0;

        /// <summary>
        /// BoardId of the first reward with SkuId 146, or null when there is no such reward.
        /// </summary>
        public string GetBallinkoReward
            =>
                Rewards.FirstOrDefault(r => r.SkuId == (SkuId)146L)?.BoardId;

        public CommunalJackpotMiniGameResultModel(
            CommunalJackpotPrizePoolModel[] prizePools,
            CommunalJackpotWinCircleModel[] circles,
            CommunalJackpotRewardResultModel[] rewards
            )
        {
            PrizePools = prizePools;
            Circles = circles;
            Rewards = rewards;
        }
    }
}
