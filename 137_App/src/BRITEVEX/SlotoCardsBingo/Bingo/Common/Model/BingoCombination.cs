namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// A line (row, column, diagonal), a special shape or the full card of a board, with its reward and whether
    /// the reward was collected.
    /// </summary>
    public class BingoCombination
    {
        public BingoCombination(string combinationId, BingoCombinationInfo info, bool isSpecial, BingoReward reward,
            BingoCombinationStatus status)
        {
            CombinationId = combinationId;
            Info = info;
            IsSpecial = isSpecial;
            Reward = reward;
            Status = status;
        }

        public string CombinationId { get; }
        public BingoCombinationInfo Info { get; }
        public bool IsSpecial { get; }
        public BingoReward Reward { get; }
        public BingoCombinationStatus Status { get; }
    }
}
