namespace BRITEVEX.Saga.Enum
{
	/// <summary>
	/// Represents possible ways to enter the island.
	/// </summary>
	public enum SagaIslandEntryType
	{
		/// <summary>
		/// Unknown comes first, so a default value means the entry type was not set.
		/// </summary>
		Unknown,
		/// <summary>
		/// From map screen.
		/// </summary>
		Map,
		/// <summary>
		/// Directly from machine.
		/// </summary>
		Detached
	}
}
