/*
 * Current points and the goal they count toward, as plain integers.
 */
using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	public class SagaPointsDto : IDto
	{
		public int currentSagaPoints;
		public int sagaPointsGoal;
	}
}
