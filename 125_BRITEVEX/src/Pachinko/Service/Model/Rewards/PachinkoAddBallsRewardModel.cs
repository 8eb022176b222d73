/*
 * Reward payload that adds a number of balls; Empty carries zero.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoAddBallsRewardModel : PachinkoRewardModelBase
    {
        public readonly int Amount;

        public PachinkoAddBallsRewardModel(int amount)
        {
            Amount = amount;
        }

        public static readonly PachinkoAddBallsRewardModel Empty = new PachinkoAddBallsRewardModel(0);
    }
}
