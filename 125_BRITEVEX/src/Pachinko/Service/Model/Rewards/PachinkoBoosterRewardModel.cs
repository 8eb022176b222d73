/*
 * Reward payload holding a duration as a long. The Dice, LevelBoom and MegaBonanza payloads derive
 * from it.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoBoosterRewardModel : PachinkoRewardModelBase
    {
        public readonly long Duration;

        public PachinkoBoosterRewardModel(long duration)
        {
            Duration = duration;
        }

        public static readonly PachinkoBoosterRewardModel Empty = new PachinkoBoosterRewardModel(0);
    }
}
