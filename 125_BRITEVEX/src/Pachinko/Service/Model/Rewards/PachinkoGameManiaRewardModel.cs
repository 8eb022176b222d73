/*
 * Reward payload naming a machine and a duration. Empty uses machine -1 and a duration of zero.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoGameManiaRewardModel : PachinkoRewardModelBase
    {
        public readonly int Machine;
        public readonly long Duration;

        public PachinkoGameManiaRewardModel(int machine, long duration)
        {
            Machine = machine;
            Duration = duration;
        }

        public static readonly PachinkoGameManiaRewardModel Empty = new PachinkoGameManiaRewardModel(-1, 0);
    }
}
