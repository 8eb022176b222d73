namespace BRITEVEX.LevelRush.API.Model
{
    /// <summary>
    /// One reward's data: its mode, the coins bucket multiplier, the Pachinko board it plays on, and the whole data
    /// object as the server sent it (for reward kinds with fields of their own).
    /// </summary>
    public class LevelRushRewardDataModel
    {
        public static readonly LevelRushRewardDataModel Empty = new LevelRushRewardDataModel(string.Empty, 0, string.Empty, null);

        public readonly string Mode;
        public readonly double CoinsBucketMultiplier;
        public readonly string BoardId;
        public readonly object RawData;

        public LevelRushRewardDataModel(string mode, double coinsBucketMultiplier, string boardId, object rawData)
        {
            Mode = mode;
            CoinsBucketMultiplier = coinsBucketMultiplier;
            BoardId = boardId;
            RawData = rawData;
        }
    }
}
