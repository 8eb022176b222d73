namespace BRITEVEX.BoardGame.API.Enum
{
	/// <summary>
	/// The state's status as the server sends it.
	/// </summary>
	public enum BoardStatus
	{
		Active,
		Completed
	}
}
