/*
 * Reward payload holding a count of jackpot balls; its Empty instance carries zero.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoAddJackpotBallsRewardModel : PachinkoRewardModelBase
    {
        public readonly int Amount;

        public PachinkoAddJackpotBallsRewardModel(int amount)
        {
            Amount = amount;
        }

        public static readonly PachinkoAddJackpotBallsRewardModel Empty = new PachinkoAddJackpotBallsRewardModel(0);
    }
}
