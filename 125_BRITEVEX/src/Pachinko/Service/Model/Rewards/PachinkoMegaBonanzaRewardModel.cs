/*
 * Booster payload with only a duration; its own Empty hides the base one.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoMegaBonanzaRewardModel : PachinkoBoosterRewardModel
    {
        public PachinkoMegaBonanzaRewardModel(long duration) : base(duration)
        {
        }

        public static new readonly PachinkoMegaBonanzaRewardModel Empty = new PachinkoMegaBonanzaRewardModel(0);
    }
}
