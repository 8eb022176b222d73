/*
 * Carries a single rewardId, the same field SagaProceedModel holds.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaProceedDto : IDto
	{
		public string rewardId;
	}
}
