/*
 * Reward payload holding a gem amount as a double; Empty is zero.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoGemsRewardModel : PachinkoRewardModelBase
    {
        public readonly double Amount;

        public PachinkoGemsRewardModel(double amount)
        {
            Amount = amount;
        }

        public static readonly PachinkoGemsRewardModel Empty = new PachinkoGemsRewardModel(0);
    }
}
