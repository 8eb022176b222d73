/*
 * Base type with no data for the reward payloads; GetReward casts it to a subtype.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoRewardModelBase
    {
        public PachinkoRewardModelBase()
        { }

        public static readonly PachinkoRewardModelBase Empty = new PachinkoRewardModelBase();
    }
}
