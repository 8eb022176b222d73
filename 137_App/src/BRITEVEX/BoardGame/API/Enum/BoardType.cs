namespace BRITEVEX.BoardGame.API.Enum
{
	/// <summary>
	/// The board event a call or message belongs to; Unknown for names this client does not map.
	/// </summary>
	public enum BoardType
	{
		Unknown,
		SnakeAndLadders
	}
}
