namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// A picked item with the reward of the combination it belongs to.
    /// </summary>
    public class PuzzleGamePickResult
    {
        public PuzzleGamePickResult(PuzzleGameItem item, PuzzleGameReward reward)
        {
            Item = item;
            Reward = reward;
        }

        public PuzzleGamePickResult(PuzzleGameItem item, PuzzleGameCombination combination)
            : this(item, combination?.Reward)
        {
            Combination = combination;
        }

        public PuzzleGameItem Item { get; }
        public PuzzleGameReward Reward { get; }
        public PuzzleGameCombination Combination { get; }
    }
}
