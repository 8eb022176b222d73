namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// Why moves were granted.
	/// </summary>
	public enum MovesReceivedSourceType
	{
		Common,
		GoalAchieved,
		CoinMovesConverted,
		Vip
	}
}
