/*
 * Describes how the board screen closed. Four shared instances cover the results that carry no
 * prizes, and CreateChallengeFinishResult builds a new one holding the rewards to show on the
 * finished map.
 */
using BRITEVEX.BoardGame.API.Model.Reward;
using BRITEVEX.BoardGame.Model.Enum;

namespace BRITEVEX.BoardGame
{
	/// <summary>
	/// How the board screen ended; a finished challenge carries the map prizes to show.
	/// </summary>
	public class BoardControllerResult
	{
		public static readonly BoardControllerResult Nothing = new BoardControllerResult(BoardControllerResultType.Nothing);
		public static readonly BoardControllerResult BoardFinish = new BoardControllerResult(BoardControllerResultType.BoardFinish);
		public static readonly BoardControllerResult GoToMap = new BoardControllerResult(BoardControllerResultType.GoToMap);
		public static readonly BoardControllerResult GameOver = new BoardControllerResult(BoardControllerResultType.GameOver);

		public BoardControllerResultType Type { get; }
		public BoardRewardsListModel Rewards { get; }

		private BoardControllerResult(BoardControllerResultType type, BoardRewardsListModel rewards = null)
		{
			Type = type;
			// A null rewards argument falls back to the shared Empty list, so Rewards is never
			// null and callers can read HasRewards without a check.
			Rewards = rewards ?? BoardRewardsListModel.Empty;
		}

		public static BoardControllerResult CreateChallengeFinishResult(BoardRewardsListModel rewards)
		{
			return new BoardControllerResult(BoardControllerResultType.ChallengeFinish, rewards);
		}
	}
}
