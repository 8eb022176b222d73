/*
 * Holds one island's steps, total points, asset id, ttl and feature key as raw fields.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaIslandDto : IDto
	{
		public SagaStepDto[] steps;
		public int totalSagaPoints;
		public string assetId;
		public long ttl;
		public string featureKey;
	}
}
