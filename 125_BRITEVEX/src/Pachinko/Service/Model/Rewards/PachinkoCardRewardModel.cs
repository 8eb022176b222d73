/*
 * Reward payload for a card with a rareness and a type. Empty uses rareness -1 and an empty type
 * string.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoCardRewardModel : PachinkoRewardModelBase
    {
        public readonly int Rareness;
        public readonly string Type;

        public PachinkoCardRewardModel(int rareness, string type)
        {
            Rareness = rareness;
            Type = type;
        }

        public static readonly PachinkoCardRewardModel Empty = new PachinkoCardRewardModel(-1, string.Empty);
    }
}
