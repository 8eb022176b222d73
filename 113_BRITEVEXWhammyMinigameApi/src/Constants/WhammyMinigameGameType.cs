namespace BRITEVEX.WhammyMinigame.Api.Constants
{
	/// <summary>
	/// Whammy game type.
	/// This is where we define the game type.
	/// This is the place to change this value so it stays consistent throughout the game.
	/// </summary>
	public static class WhammyMinigameGameType
	{
		/// <summary>
		/// Const, so callers keep the old value until rebuilt after a change.
		/// </summary>
		public const string GameType = "Whammy";
	}
}
