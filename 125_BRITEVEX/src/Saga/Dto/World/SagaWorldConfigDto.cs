using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto.World
{
	/// <summary>
	/// Map layout; height is a float here.
	/// </summary>
	public class SagaWorldConfigDto : IDto
	{
		public float height;
		public SagaWorldIslandConfigDto[] islands;
	}
}
