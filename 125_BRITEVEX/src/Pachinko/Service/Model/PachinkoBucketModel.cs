/*
 * Describes one bucket by its index, its coin payout and its reward list.
 */
using System.Linq;
using BRITEVEX.Pachinko.Service.Dto;
using BRITEVEX.Pachinko.Service.Model.Builder;

namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoBucketModel
    {
        public readonly int BucketIndex;
        public readonly double Coins;
        public readonly PachinkoRewardModel[] Rewards;
        /// <summary>
        /// The first reward counts as the bucket's extra reward. With an empty list it falls back
        /// to the shared Empty reward, whose id -1 fails IsAdditionalSku.
        /// </summary>
        public PachinkoRewardModel AdditionalSku => Rewards.FirstOrDefault() ?? PachinkoRewardModel.Empty;

        public PachinkoBucketModel(int bucketIndex, double coins, PachinkoRewardModel[] rewards)
        {
            BucketIndex = bucketIndex;
            Coins = coins;
            Rewards = rewards;
        }
    }
}
