/*
 * Booster payload with only a duration; its own Empty hides the base one.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoLevelBoomRewardModel : PachinkoBoosterRewardModel
    {
        public PachinkoLevelBoomRewardModel(long duration) : base(duration)
        {
        }

        public static new readonly PachinkoLevelBoomRewardModel Empty = new PachinkoLevelBoomRewardModel(0);
    }
}
