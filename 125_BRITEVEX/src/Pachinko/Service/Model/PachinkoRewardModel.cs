/*
 * Wraps one reward: a sku id, a depleted flag and a payload read through GetReward.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoRewardModel
    {
        public readonly int SkuId;
        private readonly Rewards.PachinkoRewardModelBase _reward;
        /// <summary>
        /// Depleted is the only field that can change after construction.
        /// </summary>
        public bool Depleted;

        public PachinkoRewardModel(int skuId, Rewards.PachinkoRewardModelBase reward, bool depleted)
        {
            SkuId = skuId;
            Depleted = depleted;
            _reward = reward;
        }

        public T GetReward<T>() where T : Rewards.PachinkoRewardModelBase
        {
            // The as cast gives null when the payload is not a T.
            return _reward as T;
        }

        /// <summary>
        /// Its id -1 and depleted flag make bucket checks skip it.
        /// </summary>
        public static readonly PachinkoRewardModel Empty = new PachinkoRewardModel(-1, Rewards.PachinkoRewardModelBase.Empty, true);
    }
}
