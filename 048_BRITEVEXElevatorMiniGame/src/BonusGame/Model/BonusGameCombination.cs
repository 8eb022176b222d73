/*
 * Immutable pairing of a reward with combination and feature ids and a flag telling whether the
 * combination is matched; all values are fixed at construction.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameCombination
    {
        public BonusGameCombination(BonusGameReward reward, int combinationId, int featureId, bool isMatched)
        {
            CombinationId = combinationId;
            FeatureId = featureId;
            Reward = reward;
            IsMatched = isMatched;
        }

        public BonusGameReward Reward { get; }
        public int CombinationId { get; }
        public int FeatureId { get; }
        public bool IsMatched { get; }
    }
}
