namespace BRITEVEX.MinigameCore.Dto
{
	public enum MiniGameStartState
	{
		/// <summary>
		/// None means there is neither a start nor a restore.
		/// </summary>
		None,
		Start,
		Restore
	}
}
