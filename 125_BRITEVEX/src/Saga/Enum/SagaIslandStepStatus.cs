namespace BRITEVEX.Saga.Enum
{
	public enum SagaIslandStepStatus
	{
		/// <summary>
		/// Unknown comes first, so an unset status defaults to it.
		/// </summary>
		Unknown,
		/// <summary>
		/// Step is locked (in progress).
		/// </summary>
		Locked,
		/// <summary>
		/// Step is in progress, but is not locked.
		/// </summary>
		Visible,
		/// <summary>
		/// Prize from step was collected.
		/// </summary>
		Completed,
		/// <summary>
		/// Gate was opened by user.
		/// </summary>
		Open
	}
}
