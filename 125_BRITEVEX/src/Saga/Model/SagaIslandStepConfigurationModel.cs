/*
 * Immutable on-map position and facing direction of one step.
 */
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.Model
{
	public class SagaIslandStepConfigurationModel
	{
		public readonly float PositionX;
		public readonly float PositionY;
		public readonly SagaIslandStepDirection Direction;

		public SagaIslandStepConfigurationModel(float positionX, float positionY, SagaIslandStepDirection direction)
		{
			PositionX = positionX;
			PositionY = positionY;
			Direction = direction;

		}

		/// <summary>
		/// Fallback layout used by SagaStepModel.Empty: the origin, facing Left.
		/// </summary>
		public static SagaIslandStepConfigurationModel Empty = new SagaIslandStepConfigurationModel(0, 0, SagaIslandStepDirection.Left);
	}
}
