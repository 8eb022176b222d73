namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// The player's goal progress and moves; Empty when the server's answer lacked them.
	/// </summary>
	public class BoardUserStateModel
	{
		public static readonly BoardUserStateModel Empty = new BoardUserStateModel(0, 0, 0, 0);

		public double GoalAmount { get; }
		public double CurrentAmount { get; }
		public int Tokens { get; }
		public int MaxTokens { get; }

		public BoardUserStateModel(double goalAmount, double currentAmount, int tokens, int maxTokens)
		{
			GoalAmount = goalAmount;
			CurrentAmount = currentAmount;
			Tokens = tokens;
			MaxTokens = maxTokens;
		}
	}
}
