namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// What a combination of the puzzle game pays: its kind, its amount (coins, goods, or 1 for a package) and its
    /// picture's URL.
    /// </summary>
    public class PuzzleGameReward
    {
        public PuzzleGameReward(PuzzleGameRewardType type, double value, string assetUrl)
        {
            Type = type;
            Value = value;
            RewardUrl = assetUrl;
        }

        public PuzzleGameRewardType Type { get; }
        public double Value { get; }
        public string RewardUrl { get; }
    }
}
