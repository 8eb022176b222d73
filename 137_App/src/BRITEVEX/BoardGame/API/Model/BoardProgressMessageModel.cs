using BRITEVEX.BoardGame.API.Enum;

namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// A pushed goal-progress update for one board type; Empty for one that failed to build.
	/// </summary>
	public class BoardProgressMessageModel
	{
		public static readonly BoardProgressMessageModel Empty = new BoardProgressMessageModel(BoardType.Unknown, null, 0, 0, 0);

		public BoardType BoardType { get; }
		public string RuleId { get; }
		public double CurrentAmount { get; }
		public double GoalAmount { get; }
		public long TsServer { get; }

		public BoardProgressMessageModel(BoardType boardType, string ruleId, double amount, double goalAmount, long tsServer)
		{
			BoardType = boardType;
			RuleId = ruleId;
			CurrentAmount = amount;
			GoalAmount = goalAmount;
			TsServer = tsServer;
		}
	}
}
