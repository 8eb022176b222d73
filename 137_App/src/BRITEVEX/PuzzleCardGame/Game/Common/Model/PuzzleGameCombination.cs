namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// A combination of the board: its reward, its id and the feature (item) it is made of.
    /// </summary>
    public class PuzzleGameCombination
    {
        public PuzzleGameCombination(PuzzleGameReward reward, int combinationId, int featureId)
        {
            Reward = reward;
            CombinationId = combinationId;
            FeatureId = featureId;
        }

        public PuzzleGameReward Reward { get; }
        public int CombinationId { get; }
        public int FeatureId { get; }
    }
}
