/*
 * Reward payload with a chip value, a chip count and a game owner. Empty uses a zero value, a
 * count of -1 and an empty owner.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoSicBoRewardModel : PachinkoRewardModelBase
    {
        public readonly double ChipsValue;
        public readonly int ChipsAmount;
        public readonly string GameOwner;

        public PachinkoSicBoRewardModel(double chipsValue, int chipsAmount, string gameOwner)
        {
            ChipsValue = chipsValue;
            ChipsAmount = chipsAmount;
            GameOwner = gameOwner;
        }

        public static readonly PachinkoSicBoRewardModel Empty = new PachinkoSicBoRewardModel(0, -1, string.Empty);
    }
}
