namespace BRITEVEX.BoardGame.API.Enum
{
	/// <summary>
	/// What the player's shield did on a roll: used against a snake, or wasted on a landing with none.
	/// </summary>
	public enum ShieldStatus
	{
		None,
		Used,
		Wasted
	}
}
