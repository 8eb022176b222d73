namespace BRITEVEX.BoardGame.API.Model
{
	/// <summary>
	/// A map board's place in play order: played (Done), being played (Active) or not reached (Locked).
	/// </summary>
	public enum BoardInfoState
	{
		Active,
		Locked,
		Completed,
		/// <summary>
		/// A board already played: completed.
		/// </summary>
		Done = Completed,
		ToUnlock
	}
}
