/*
 * IDto holding only an asset id for mission UI.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryMissionUiDataDto : SF.Common.Dto.IDto
	{
		public string assetId;
	}
}
