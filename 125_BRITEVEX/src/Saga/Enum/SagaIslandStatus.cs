namespace BRITEVEX.Saga.Enum
{
	/// <summary>
	/// Permissions when entering the island.
	/// </summary>
	public enum SagaIslandStatus
	{
		Unknown,
		/// <summary>
		/// There is no access, and the map is shown.
		/// </summary>
		Locked,
		/// <summary>
		/// Access. Island can be entered without map.
		/// </summary>
		Unlocked
	}
}
