namespace BRITEVEX.Saga.Enum
{
	public enum SagaIslandMissionTaskStatus
	{
		Unknown,
		/// <summary>
		/// Task is in progress.
		/// </summary>
		InProgress,
		/// <summary>
		/// Task is finished.
		/// </summary>
		Finished
	}
}
