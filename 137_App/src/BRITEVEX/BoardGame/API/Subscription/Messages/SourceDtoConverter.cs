namespace BRITEVEX.BoardGame.API.Subscription.Messages
{
	/// <summary>
	/// Moves-received sources as pushed messages carry them.
	/// </summary>
	public static class SourceDtoConverter
	{
		public const string SourceGoalAchieved = "goalAchieved";
		public const string SourceDiceCompensation = "diceCompensation";
	}
}
