/*
 * Lists the bingo steps that can fail: loading the board, initializing the reward and collecting
 * the reward.
 */
namespace BRITEVEX.SlotoCardsBingo.ErrorHandling.Model
{
    public enum BingoErrorType
    {
        LoadBoard,
        InitializeReward,
        CollectReward
	}
}
