/*
 * Reward payload holding a coin amount as a double; Empty is zero.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoCoinsRewardModel : PachinkoRewardModelBase
    {
        public readonly double Amount;

        public PachinkoCoinsRewardModel(double amount)
        {
            Amount = amount;
        }

        public static readonly PachinkoCoinsRewardModel Empty = new PachinkoCoinsRewardModel(0);
    }
}
