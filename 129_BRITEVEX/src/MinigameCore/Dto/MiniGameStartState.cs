namespace BRITEVEX.MinigameCore.Dto
{
	public enum MiniGameStartState
	{
		/// <summary>
		/// None means there is neither a start nor a restore.
		/// </summary>
		None,
		Start,
		Restore,
		// The names 125's bonus games give the same states.
		New = Start,
		BonusGamePickAvailable = Start,
		Resume = Restore,
		RestoreState = Restore
	}
}
