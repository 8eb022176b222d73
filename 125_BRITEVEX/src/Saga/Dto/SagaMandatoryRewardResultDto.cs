/*
 * Wraps an array of reward results, each a SagaRewardResultDto.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaMandatoryRewardResultDto : IDto
	{
		public SagaRewardResultDto[] rewardResults;
	}
}
