namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
	public enum ItemType
	{
		/// <summary>
		/// None is -1, so Multiplier starts at 0.
		/// </summary>
		None = -1,
		Multiplier,
		Collect,
		KeepPlaying,
		// The names its data builder gives them: a coin whose combination has no reward (shown as the action builder
		// shows a coin of no type, the keep-playing coin), and the end coin, which closes the round.
		NoWin = None,
		EndGame = Collect
	}
}
