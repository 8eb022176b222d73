/*
 * Raw step payload: points, task rewards, and mission, bundle, reward, machine, milestone and
 * origin ids, matching SagaStepDataModel's fields.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaStepDataDto : IDto
	{
		public SagaPointsDto sagaPointsInfo;
		public SagaTaskRewardDto[] taskRewards;
		public string missionId;
		public string bundleId;
		public string rewardId;
		public int machineId;
		public int machineIndex;
		public string milestoneId;
		public string originId;	
	}
}
