/*
 * Immutable task reward: amount, task status as an enum, task id and its index.
 */
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Model
{
	public class SagaTaskRewardModel
	{
		public SagaTaskRewardModel(int amount, SagaIslandMissionTaskStatus status, string taskId, int taskIndex)
		{
			Amount = amount;
			Status = status;
			TaskId = taskId;
			TaskIndex = taskIndex;
		}

		public readonly int Amount;
    public readonly SagaIslandMissionTaskStatus Status;
		public readonly string TaskId;
		public readonly int TaskIndex;

    /// <summary>
    /// Empty has Unknown status, zero amount and index zero.
    /// </summary>
    public static readonly SagaTaskRewardModel Empty = new SagaTaskRewardModel(0, SagaIslandMissionTaskStatus.Unknown, string.Empty, 0);
	}
}
