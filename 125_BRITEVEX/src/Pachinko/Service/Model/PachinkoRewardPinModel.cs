/*
 * Describes a reward pin: its id, special type, current and required hit counts, and the rewards
 * it grants. GetRewardsPins matches pins by Id.
 */
namespace BRITEVEX.Pachinko.Service.Model
{
    public class PachinkoRewardPinModel
    {
        public readonly int Id;
        public readonly SpecialPinType Type;
        public readonly int Hits;
        public readonly int RequiredHits;
        public readonly PachinkoRewardModel[] Rewards;

        public PachinkoRewardPinModel(int id, SpecialPinType type, int hits, int requiredHits, PachinkoRewardModel[] rewards)
        {
            Id = id;
            Type = type;
            Hits = hits;
            RequiredHits = requiredHits;
            Rewards = rewards;
        }
    }
}
