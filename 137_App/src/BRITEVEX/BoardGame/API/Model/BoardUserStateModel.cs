namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The player's goal progress and moves; Empty when the server's answer lacked them.
	/// </summary>
	public class BoardUserStateModel
	{
		public static readonly BoardUserStateModel Empty = new BoardUserStateModel(0, 0, 0, 0);

		public double Goal { get; }
		public double CurrentProgress { get; }
		public int CurrentMovesCount { get; }
		public int MaxMovesCount { get; }

		public bool IsReachedMaximumMoves => MaxMovesCount > 0 && CurrentMovesCount >= MaxMovesCount;

		public BoardUserStateModel(double goalAmount, double currentAmount, int tokens, int maxTokens)
		{
			Goal = goalAmount;
			CurrentProgress = currentAmount;
			CurrentMovesCount = tokens;
			MaxMovesCount = maxTokens;
		}
	}
}
