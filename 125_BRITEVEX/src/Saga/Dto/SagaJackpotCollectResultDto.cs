/*
 * Holds a single gameId string as the result of a collect.
 */
using SF.Common.Dto;
using BRITEVEX.SkuHandler.API.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaJackpotCollectResultDto : IDto
	{
		public string gameId;
	}
}
