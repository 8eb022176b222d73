/*
 * Position and facing direction for one step, matched to it by stepId.
 */
using SF.Common.Dto;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Dto
{
	public class SagaIslandStepConfigDto : IDto
	{
		public string stepId;
		public float positionX;
		public float positionY;
		public SagaIslandStepDirection direction;
	}
}
