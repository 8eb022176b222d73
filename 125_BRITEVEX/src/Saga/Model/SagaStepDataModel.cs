/*
 * Immutable per-step payload: points progress, mission, bundle, reward and milestone ids, machine
 * id and index, origin id, and task rewards.
 */
using Core.Utils;

namespace BRITEVEX.Saga.Model
{
	public class SagaStepDataModel
	{
		public readonly SagaPointsModel Points;

		public readonly string MissionId;
		public readonly string BundleId;
		public readonly string RewardId;
		public readonly string MilestoneId;

		public readonly int MachineId;
		public readonly int MachineIndex;
		public readonly string OriginId;

		public readonly SagaTaskRewardModel[] TaskRewards;

		/// <summary>
		/// Parameter order differs from field order: milestoneId comes after rewardId, and
		/// taskRewards is last.
		/// </summary>
		public SagaStepDataModel(SagaPointsModel points, string missionId, string bundleId, string rewardId, string milestoneId, int machineId, int machineIndex, string originId ,SagaTaskRewardModel[] taskRewards)
		{
			Points = points;
			MissionId = missionId;
			MilestoneId = milestoneId;
			BundleId = bundleId;
			RewardId = rewardId;
			MachineId = machineId;
			MachineIndex = machineIndex;
			OriginId = originId;
			TaskRewards = taskRewards;
		}

		/// <summary>
		/// Empty sets MachineId to -1 but MachineIndex to 0.
		/// </summary>
		public static readonly SagaStepDataModel Empty = new SagaStepDataModel(SagaPointsModel.Empty, string.Empty, string.Empty, string.Empty, string.Empty, -1, 0, string.Empty, Array<SagaTaskRewardModel>.Empty);
	}
}
