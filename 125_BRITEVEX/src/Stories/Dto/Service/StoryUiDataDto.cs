/*
 * IDto of step UI data: two asset ids and a skipButton flag.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryUiDataDto : SF.Common.Dto.IDto
	{
		public string assetId;
		public string charactersAssetId;
		public bool skipButton;
	}
}
