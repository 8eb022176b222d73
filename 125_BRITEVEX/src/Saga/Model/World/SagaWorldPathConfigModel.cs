/*
 * Immutable path segment between two Vector2D points, From and To.
 */
using Monosyne;
using BRITEVEX.Saga.Dto.World;

namespace BRITEVEX.Saga.Model.World
{
	public class SagaWorldPathConfigModel
	{
		public SagaWorldPathConfigModel(Vector2D from, Vector2D to)
		{
			From = from;
			To = to;
		}

		public readonly Vector2D From;
		public readonly Vector2D To;
	}
}
