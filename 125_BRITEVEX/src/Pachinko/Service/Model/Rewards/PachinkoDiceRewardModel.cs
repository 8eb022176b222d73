/*
 * Booster payload with only a duration. Its Empty hides the base Empty, so each type returns its
 * own kind.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoDiceRewardModel : PachinkoBoosterRewardModel
    {
        public PachinkoDiceRewardModel(long duration) : base(duration)
        {
        }

        public static new readonly PachinkoDiceRewardModel Empty = new PachinkoDiceRewardModel(0);
    }
}
