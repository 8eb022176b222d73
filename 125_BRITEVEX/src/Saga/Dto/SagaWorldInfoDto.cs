using SF.Common.Dto;

namespace BRITEVEX.Saga.Dto
{
	/// <summary>
	/// Raw world info with island previews.
	/// </summary>
	public class SagaWorldInfoDto : IDto
	{
		public SagaIslandPreviewDto[] islands;
		public string worldConfigId;
		public string assetId;
	}
}
