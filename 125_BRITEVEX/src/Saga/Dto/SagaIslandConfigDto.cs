/*
 * Carries an island's layout as an array of per-step configuration records.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaIslandConfigDto : IDto
	{
		public SagaIslandStepConfigDto[] configs;
	}
}
