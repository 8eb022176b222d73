using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto.World
{
	/// <summary>
	/// Island placement with float coordinates.
	/// </summary>
	public class SagaWorldIslandConfigDto : IDto
	{
		public string islandId;
		public float x;
		public float y;
	}
}
